/*
 * Toggles an exit confirmation popup with the Escape key and pauses the game clock while it is
 * open; on confirmation it saves progress and closes the Android activity.
 */
using UnityEngine;

public class PopupExit : MonoBehaviour
{
    public GameObject popupExit;
    private bool popUpExit;

    // Use this for initialization
    void Start()
    {
        popUpExit = false;
        popupExit.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (popUpExit)
            {
                CloseExit();
            }
            else
            {
                ShowExit();
            }
        }
    }

    void CloseExit()
    {
        // A game-over popup also keeps time paused, so time resumes only when no game-over popup
        // is showing.
        if (!XManager.Game.popGameOver)
            Time.timeScale = 1;
        popUpExit = false;
        popupExit.SetActive(false);
    }

    public void ShowExit()
    {
        Time.timeScale = 0;
        popUpExit = true;
        popupExit.SetActive(true);
    }

    public void ExitYes()
    {
        CustomApplicationQuit();
    }

    void CustomApplicationQuit()
    {
        XManager.State.SaveLocal();
        // Works through the Unity player's current Android activity: it is first moved to the
        // background, then finished.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            //This statement sends your app to the background.
            jo.Call<bool>("moveTaskToBack", true);
            jo.Call("finish");
        }
    }

    public void ExitNo()
    {
        CloseExit();
    }
}
