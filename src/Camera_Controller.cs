/*
 * Drives the gameplay camera. While the player lives it eases toward a point above and behind the
 * target; on death it snaps once to a lower, steeper view; and ActiveShake runs a short jitter
 * that suspends the follow. posCamera and angleCam hold the working position and angles shared by
 * the follow, death, reset and shake paths.
 */
using UnityEngine;
using System.Collections;
[AddComponentMenu("Scripts/Control Scripts/Camera Controller")]
public class Camera_Controller : MonoBehaviour {
    public Transform target;
    public static Camera_Controller Instance;
    Vector3 posCamera;
    Vector3 angleCam;
    bool IsShakeInitiated;
    Player_Controller PIC; 
    Vector3 InitialPosition;
    bool LookPlayerOnDead;

    [HideInInspector]
    public float angle = 15f;
    public float distance = -4f;
    public float height = 2.5f;
    float height_Low=2f;


	// Use this for initialization
	void Awake () {
		Instance = this;
        // PIC is cached here, so Player_Controller.Instance must already be set when this Awake
        // runs or LateUpdate throws on PIC.
        PIC = Player_Controller.Instance;
        posCamera = transform.position;
        angleCam = transform.eulerAngles;
        InitialPosition=transform.position;
    }

    // Update is called once per frame
    void LateUpdate () {
        if(!PIC.PlayerAlive())
        {
            // LookPlayerOnDead is set true on every living frame, so this block runs only on the
            // first dead frame, and Reset_SO clears it.
            if(LookPlayerOnDead)
            {
                LookPlayerOnDead = false;

                //ROTATE TO ZERO DEGREE
               posCamera.x = Mathf.Lerp(posCamera.x, target.position.x, 1.0f);
               posCamera.y = Mathf.Lerp(posCamera.y, target.position.y + height_Low, 1.0f);
               posCamera.z = Mathf.Lerp(posCamera.z, target.position.z + distance, Player_Controller.Instance.MoveSpeed);
               transform.position = posCamera;
               // The death view tilts down 20 degrees, against the normal angle of 15 by default.
               angleCam.x = 20.0f;
               angleCam.y = Mathf.Lerp(angleCam.y, 0f, 1.0f);
               angleCam.z = transform.eulerAngles.z;
               transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, angleCam, 1.0f);
            }
            return;
        }
        LookPlayerOnDead = true;

        if (target != null && !IsShakeInitiated) 
        {
            // A t of 5 × deltaTime closes about a twelfth of the remaining gap per frame at 60
            // fps, giving a smooth lag behind the target.
            posCamera.x = Mathf.Lerp(posCamera.x,target.position.x,  5.0f * Time.deltaTime);
            posCamera.y = Mathf.Lerp(posCamera.y,target.position.y + height, 5.0f * Time.deltaTime);
            posCamera.z = Mathf.Lerp(posCamera.z,target.position.z + distance, Player_Controller.Instance.MoveSpeed);
            transform.position = posCamera;
            angleCam.x = angle;
            angleCam.y = Mathf.Lerp(angleCam.y, 0f, Time.deltaTime);
            angleCam.z = transform.eulerAngles.z;
            transform.eulerAngles= Vector3.Lerp(transform.eulerAngles, angleCam, Time.deltaTime);
        }
    }

    public void Reset_SO()
    {
        IsShakeInitiated = false;
        LookPlayerOnDead = false;

        // Re-centres x at 0 and sets y to the configured height rather than relative to the
        // target, and restores the depth captured in Awake.
        posCamera.x =0;
        posCamera.y = height;
        posCamera.z = InitialPosition.z;
        transform.position = posCamera;
        angleCam.x= angle;
        angleCam.y =transform.eulerAngles.y;
        angleCam.z =transform.eulerAngles.z;
        transform.eulerAngles = angleCam;
    }

    public void ActiveShake()
    {
        if(!gameObject.activeSelf)
        {
            Debug.Log("Main Camera is InActive");
            return;
        }
        // IsShakeInitiated stops LateUpdate's follow, so only the coroutine moves the camera until
        // it clears the flag.
        IsShakeInitiated = true;
        StartCoroutine(ShakeCamera());
    }


    IEnumerator ShakeCamera()
    {
        float count = 0.0f;

        Vector3 pos = Vector3.zero;
        // Runs for about 0.25 seconds of smoothed frame time, and x builds on the current position
        // each frame, so the ±0.1 offsets add up as a random walk.
        while(count<=0.25f)
        {
            count += Time.smoothDeltaTime;
            pos.x=transform.position.x+Random.Range(-0.1f, 0.1f);
            pos.y=target.position.y + height;
            pos.z=target.position.z + distance;
            transform.position=pos;
            yield return 0;
        }
        // Restoring posCamera first means the x read back on the next line is the pre-shake x, so
        // the shake leaves no sideways drift.
        transform.position=posCamera;

        posCamera.x = transform.position.x;
        posCamera.y = target.position.y + height;
        posCamera.z = target.position.z + distance; 
        transform.position = posCamera;
        angleCam.x = angle;
        angleCam.y = transform.eulerAngles.y;
        angleCam.z = transform.eulerAngles.z;
        transform.eulerAngles = angleCam;
        IsShakeInitiated = false;
    }
}
