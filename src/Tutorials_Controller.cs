/*
 * Shows and hides the tutorial panel. Continuing from it starts the game and runs a timed sequence
 * of swipe hints over the play screen. The hints are hidden at Start, and disabling the object
 * stops the sequence partway through.
 */
using UnityEngine;
using System.Collections;

public class Tutorials_Controller : MonoBehaviour
{
    public bool IsTutorialsVisible;
    public static Tutorials_Controller Instance;
    public GameObject MainObject, Panel_Swipe_Parent, Panel_Swipe_Left, Panel_Swipe_Right, Panel_Swipe_Up, Panel_Swipe_Down;

    void Awake()
    {
        Instance = this;
    }


    void Start()
    {
        // The hint panels start hidden so that only ShowSwipeTips reveals them.
        Panel_Swipe_Parent.SetActive(false);
        Panel_Swipe_Left.SetActive(false);
        Panel_Swipe_Right.SetActive(false);
        Panel_Swipe_Up.SetActive(false);
        Panel_Swipe_Down.SetActive(false);

        ShowHide_Tutorials(false);
    }

    void OnDisable()
    {
        // Stops ShowSwipeTips if the object is disabled, which can leave one hint panel showing.
        StopAllCoroutines();
    }

    public void ShowHide_Tutorials(bool Show)
    {
        IsTutorialsVisible = Show;
        MainObject.SetActive(Show);
        MainObject.GetComponent<dfPanel>().enabled = Show;
        MainObject.GetComponent<dfPanel>().IsEnabled = Show;
        MainObject.GetComponent<dfPanel>().IsVisible = Show;
    }

    /// <summary>
    /// Waits one second, then shows left, right, up and down for three seconds each, about thirteen
    /// seconds in total, before hiding the parent panel.
    /// </summary>
    IEnumerator ShowSwipeTips()
    {
        yield return new WaitForSeconds(1f);

        Panel_Swipe_Parent.SetActive(true);
        Panel_Swipe_Left.SetActive(true);
        yield return new WaitForSeconds(3f);

        Panel_Swipe_Left.SetActive(false);
        Panel_Swipe_Right.SetActive(true);
        yield return new WaitForSeconds(3f);

        Panel_Swipe_Right.SetActive(false);
        Panel_Swipe_Up.SetActive(true);
        yield return new WaitForSeconds(3f);

        Panel_Swipe_Up.SetActive(false);
        Panel_Swipe_Down.SetActive(true);
        yield return new WaitForSeconds(3f);

        Panel_Swipe_Down.SetActive(false);
        Panel_Swipe_Parent.SetActive(false);
    }

    public void OnClick_Continue_to_Play()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        // The tutorial closes and the game starts before the hints begin, so they play over live
        // gameplay.
        ShowHide_Tutorials(false);
        MainUI_Controller.Instance.ShowHide_MainUI(false);
        GameManager.Instance.StartGame();
        // The coroutine runs on this object, so it keeps going only while this object stays
        // active.
        StartCoroutine(ShowSwipeTips());
    }

    public void OnClick_WatchVideoOnYouTube()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        PluginManager.Instance.openYoutubeTutorialVideo();
    }
}
