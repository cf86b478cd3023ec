/*
 * Drives the title screen: a camera that sweeps back and forth, a level list (Easy, Medium,
 * Difficult, High Scores, Exit) and a leaderboard list toggled through the static
 * HideMainMenuMenu. Choosing a level loads it directly for players with a stored high score above
 * 5 in any mode. Other players first see an instructions image and must tap once more. The second
 * tap stores the level in NewBehaviourScript.levelIndex and loads build index 4. The leaderboard
 * list maps each button's index to a leaderboard id and asks the PlayServicesScript component to
 * show it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MenuScript_Main : MonoBehaviour
{
    /// <summary>
    /// Holds the index of the last leaderboard button pressed: 1 for Easy, 2 for Hard, 3 for
    /// Medium.
    /// </summary>
    public static int lbSceneIndex = 0;
    public static bool submit;
    public static int scoreToSubmit;

    /// <summary>
    /// The value is static, so it survives reloads of this scene. The player returns to whichever
    /// list was last showing.
    /// </summary>
    public static bool HideMainMenuMenu;
    public IList<GenericButton> buttonList;
    public UnityEngine.Font buttonFont;
    public Texture2D buttonTexture;
    public Texture2D buttonTextureOnHover;
    public static bool heyzapStarted;

    /// <summary>
    /// isLevelButtonClicked and showInstructionsBeforeScene are only ever set together, when a new
    /// player picks a level. From then on, OnGUI stops drawing menus and waits for a tap.
    /// </summary>
    private bool isExperienced, showInstructionsBeforeScene, isLevelButtonClicked;
    private int levelToLoad;
    /// <summary>
    /// Records when the level button was pressed, so the same press does not also count as the tap
    /// that dismisses the instructions.
    /// </summary>
    private float clickedTime;

    // variables for Main Menu animation
    int tweenAngle = 20, tweenX = 10, tweenTime = 30;

    //variable for screen resolution
    float screenHeightFactor = (float)Screen.height / 598;

    // Use this for initialization
    void Start()
    {
        // A missing stored score counts as 0; a non-numeric one makes Convert throw, and the catch
        // treats that as a new player.
        try
        {
            // A player counts as experienced when any one mode has a best above 5. For example,
            // Easy 0, Medium 7 and Hard 0 skips the instructions.
            if (Score.GetHScore("Easy") > 5 || Score.GetHScore("Hard") > 5 || Score.GetHScore("Medium") > 5)
                isExperienced = true;
        }
        catch
        {
            isExperienced = false;
        }

        // Keeps the screen awake while the menu animates without input.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // main menu animation
        iTween.MoveTo(GameObject.Find("GameCam").gameObject, iTween.Hash("x", -tweenX, "time", tweenTime));
        iTween.RotateTo(GameObject.Find("GameCam").gameObject, iTween.Hash("y", tweenAngle, "time", tweenTime));

        Rect rect = GameObject.Find("MainMenu").gameObject.guiTexture.pixelInset;
        // Sizes the menu image to a 0.6 aspect, full screen height, centred on its anchor.
        rect.Set(-(Screen.height * 0.6f) / 2, -Screen.height / 2, (Screen.height * 0.6f), Screen.height);
        GameObject.Find("MainMenu").gameObject.guiTexture.pixelInset = rect;
        GameObject.Find("MainMenu").gameObject.guiTexture.enabled = true; //MainMenu
    }

    void Update()
    {
        // main menu animation
        Vector3 v = GameObject.Find("GameCam").gameObject.transform.position;
        // The exact float comparison relies on the tween ending precisely on ±10. It then starts
        // the opposite leg, giving an endless back-and-forth. While a tween is mid-way, neither
        // branch fires.
        if (v.x == -tweenX)
        {
            iTween.MoveTo(GameObject.Find("GameCam").gameObject, iTween.Hash("x", tweenX, "time", tweenTime));
            iTween.RotateTo(GameObject.Find("GameCam").gameObject, iTween.Hash("y", -tweenAngle, "time", tweenTime));
        }
        else if (GameObject.Find("GameCam").gameObject.transform.position.x == tweenX)
        {
            iTween.MoveTo(GameObject.Find("GameCam").gameObject, iTween.Hash("x", -tweenX, "time", tweenTime));
            iTween.RotateTo(GameObject.Find("GameCam").gameObject, iTween.Hash("y", tweenAngle, "time", tweenTime));
        }
    }

    void OnGUI()
    {
        // Once a level has been picked, this block decides when to leave the menu. It runs before
        // the button lists are built.
        if (isLevelButtonClicked)
        {
            if (showInstructionsBeforeScene)
            {
                // An empty list draws no buttons, and neither branch below rebuilds it while
                // isLevelButtonClicked is set. Only the instructions image stays visible.
                buttonList = new List<GenericButton>();
                // Any touch, or a mouse release more than 0.05 s after the level press, starts the
                // load.
                if (Input.touchCount > 0 || Input.GetMouseButtonUp(0))
                    if (Time.time - clickedTime > 0.05f)
                    {
                        // NewBehaviourScript.Start reads this index and passes it to
                        // LoadLevelAsync.
                        NewBehaviourScript.levelIndex = levelToLoad;
                        Application.LoadLevel(4);
                    }
            }
            else
            {
                NewBehaviourScript.levelIndex = levelToLoad;
                Application.LoadLevel(4);
            }
        }
        if (!HideMainMenuMenu && !isLevelButtonClicked)
        {
            buttonList = new List<GenericButton>();
            buttonList.Add(new GenericButton("Easy", ButtonType.Action, 1));
            buttonList.Add(new GenericButton("Medium", ButtonType.Action, 2));
            buttonList.Add(new GenericButton("Difficult", ButtonType.Action, 3));
            buttonList.Add(new GenericButton("    High Scores", ButtonType.LeaderBoardMain));
            buttonList.Add(new GenericButton("Exit", ButtonType.Exit));
            
        }
        else if (!isLevelButtonClicked)
        {
            buttonList = new List<GenericButton>();
            // The Medium and Difficult indices are swapped relative to their order here. The
            // checks below map 3 to the medium leaderboard and 2 to the hard one, so each label
            // still opens its own board.
            buttonList.Add(new GenericButton("    Score : Easy", ButtonType.LeaderBoard, 1));
            buttonList.Add(new GenericButton("         Score : Medium", ButtonType.LeaderBoard, 3));
            buttonList.Add(new GenericButton("        Score : Difficult", ButtonType.LeaderBoard, 2));
            buttonList.Add(new GenericButton("Back", ButtonType.Back));
        }

        GUIStyle customButton = new GUIStyle(GUI.skin.button);
        customButton.fontSize = (int)(15 * screenHeightFactor);
        customButton.font = buttonFont;
        customButton.fontStyle = FontStyle.Normal;

        customButton.normal.background = buttonTexture;
        customButton.hover.background = buttonTextureOnHover;
        customButton.active.background = buttonTextureOnHover;
        // The button column starts 44% of the way down the screen and is centred horizontally.
        GUILayout.BeginArea(new Rect(0, Screen.height*0.44f, Screen.width, Screen.height));
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();

        foreach (var button in buttonList)
        {
            // Buttons are 0.24 of the screen height wide, matching 0.4 of the 0.6-aspect menu
            // image.
            if (GUILayout.Button(button.Name, customButton, new GUILayoutOption[] { GUILayout.Width(Screen.height * 0.6f * 0.4f), GUILayout.Height(48 * screenHeightFactor) }))
            {
                if (button.Type == ButtonType.Action)
                {
                    // Experienced players go through "LoadScene" immediately, with the chosen
                    // level set in NewBehaviourScript.levelIndex.
                    if (isExperienced)
                    {
                        NewBehaviourScript.levelIndex = button.SceneIndex;
                        Application.LoadLevel("LoadScene");
                    }
                    else
                    {
                        // The main menu image is swapped for the instructions image. The level is
                        // remembered so the tap-to-continue path can load it later.
                        showInstructionsBeforeScene = true;
                        isLevelButtonClicked = true;
                        levelToLoad = button.SceneIndex;
                        GameObject.Find("MainMenu").guiTexture.enabled = false;
                        GameObject.Find("InstuctionsImg").gameObject.guiTexture.enabled = true;
                        // The objects named "Sound" and "Instuctions" are removed from the scene
                        // when the instructions appear.
                        GameObject.Destroy(GameObject.Find("Sound"));
                        GameObject.Destroy(GameObject.Find("Instuctions"));
                        clickedTime = Time.time;
                    }
                }
                else if (button.Type == ButtonType.Resume)
                {
                    // Resume clears the shared pause flag and restores the 1.5 time scale. None of
                    // the buttons built in this script has this type.
                    CommonMenuUtility.Paused = false;
                    Time.timeScale = 1.5f;
                }
                else if (button.Type == ButtonType.Exit)
                {
                    Application.Quit();
                }
                else if (button.Type == ButtonType.LeaderBoardMain)
                {
                    // The list switch takes effect on the next OnGUI call, when the leaderboard
                    // buttons are built instead.
                    HideMainMenuMenu = true;
                }
                else if (button.Type == ButtonType.Back)
                {
                    HideMainMenuMenu = false;
                }
                else if (button.Type == ButtonType.LeaderBoard)
                {
                    // An index other than 1, 2 or 3 is stored but opens no leaderboard.
                    lbSceneIndex = button.SceneIndex;
                    
                    if (lbSceneIndex == 1)
                    {
                        GameObject.Find("PlayservicesAdmobChartboost").GetComponent<PlayServicesScript>().ShowLeaderboard("LEADERBOARD_ID_EASY");

                    }
                    else if (lbSceneIndex == 2)
                    {
                        GameObject.Find("PlayservicesAdmobChartboost").GetComponent<PlayServicesScript>().ShowLeaderboard("LEADERBOARD_ID_HARD");

                    }
                    else if (lbSceneIndex == 3)
                    {
                        GameObject.Find("PlayservicesAdmobChartboost").GetComponent<PlayServicesScript>().ShowLeaderboard("LEADERBOARD_ID_MEDIUM");

                    }
                }
            }

        }

        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.EndArea();

    }
}
