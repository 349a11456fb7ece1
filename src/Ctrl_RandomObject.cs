/*
 * On start, keeps one randomly chosen child and destroys the rest; the integer Random.Range
 * excludes c, so p is always a valid index.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Control Scripts/Ctrl_RandomObject")]
public class Ctrl_RandomObject : MonoBehaviour {

	void Start () {
        int c = transform.childCount;
        int p = Random.Range(0, c);

        for (int i = 0; i < c; i++)
        {
            if (i != p)
            {
                 Destroy(gameObject.transform.GetChild(i).gameObject);
            }
        }
    }
	
}
