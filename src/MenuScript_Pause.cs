/*
 * Shows the in-game pause overlay with Resume, Main Menu, Submit Score and Exit, centred over a
 * background texture. Resume destroys the overlay and clears both PauseButtonScript.paused and
 * CommonMenuUtility.Paused. Main Menu clears only CommonMenuUtility.Paused before loading
 * "Menu_Thond". Both restore Time.timeScale to 1.5. Submit Score posts Thond.currentHighScore to
 * the leaderboard for the current scene and leaves the overlay open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MenuScript_Pause : MonoBehaviour
{
    public IList<GenericButton> buttonList;
    public Texture2D buttonTexture;
    public Texture2D buttonTextureOnHover;
    public UnityEngine.Font buttonFont;

    //variable for screen resolution
    float screenHeightFactor = (float)Screen.height / 598;

    // Use this for initialization
    void Start()
    {
        var rect = guiTexture.pixelInset;
        // The backdrop is 4.4 button heights tall, 10% spare for each of the four buttons. It is
        // 0.27 of the screen height wide, against 0.24 for the buttons, and centred on its anchor.
        rect.Set(-Screen.height * 0.6f * 0.45f / 2, -(48 * screenHeightFactor * 4.4f) / 2, Screen.height * 0.6f * 0.45f, 48 * screenHeightFactor * 4.4f);
        guiTexture.pixelInset = rect;
    }


    void DestroyHandler()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
        // The list is rebuilt on every OnGUI call. There is no Action button in it, so the Action
        // branch below is reached only if an Action entry is added to this list.
        buttonList = new List<GenericButton>();
        buttonList.Add(new GenericButton("Resume", ButtonType.Resume));
        buttonList.Add(new GenericButton("  Main Menu", ButtonType.MainMenu));
        buttonList.Add(new GenericButton("    Submit Score", ButtonType.SubmitScore));
        buttonList.Add(new GenericButton("Exit", ButtonType.Exit));

        GUIStyle customButton = new GUIStyle(GUI.skin.button);
        customButton.font = buttonFont;
        customButton.fontSize = (int)(15 * screenHeightFactor);
        customButton.fontStyle = FontStyle.Normal;

        customButton.normal.background = buttonTexture;
        customButton.hover.background = buttonTextureOnHover;
        customButton.active.background = buttonTextureOnHover;

        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));

        GUILayout.FlexibleSpace();//for vertical
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();//for horizontal
        GUILayout.BeginVertical();


        foreach (var button in buttonList)
        {
            // The button fires once, on the GUI event in which the click completes.
            if (GUILayout.Button(button.Name, customButton, new GUILayoutOption[] { GUILayout.Width(Screen.height * 0.6f * 0.4f), GUILayout.Height(48 * screenHeightFactor) }))
            {
                if (button.Type == ButtonType.Action)
                {
                    NewBehaviourScript.levelIndex = button.SceneIndex;
                    Application.LoadLevel("LoadScene");

                }
                else if (button.Type == ButtonType.Resume)
                {
                    // Destroy takes effect at the end of the frame, so the flag and time-scale
                    // updates below still run.
                    Destroy(gameObject);
                    Time.timeScale = 1.5f;
                    PauseButtonScript.paused = false;
                    CommonMenuUtility.Paused = false;
                }
                else if (button.Type == ButtonType.MainMenu)
                {
                    // Time.timeScale carries across scene loads, so it is restored before the menu
                    // scene loads.
                    Time.timeScale = 1.5f;

                    CommonMenuUtility.Paused = false;
                    Application.LoadLevel("Menu_Thond");
                }
                else if (button.Type == ButtonType.Exit)
                {
                    Application.Quit();
                }
                else if (button.Type == ButtonType.SubmitScore)
                {
                     // The scene name is compared in lower case. A scene whose name matches none
                     // of the three posts nothing, and the overlay stays open either way.
                     if(Application.loadedLevelName.ToLower() == "thond")
     GameObject.Find("PlayservicesAdmobChartboost").GetComponent<PlayServicesScript>().PostScore(Thond.currentHighScore, "LEADERBOARD_ID_EASY");
    else if(Application.loadedLevelName.ToLower() == "thond_hard")
     GameObject.Find("PlayservicesAdmobChartboost").GetComponent<PlayServicesScript>().PostScore(Thond.currentHighScore, "LEADERBOARD_ID_HARD");
    else if(Application.loadedLevelName.ToLower() == "thond_medium")
     GameObject.Find("PlayservicesAdmobChartboost").GetComponent<PlayServicesScript>().PostScore(Thond.currentHighScore, "LEADERBOARD_ID_MEDIUM");
                }
            }

        }

        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();//for horizintal
        GUILayout.EndHorizontal();

        GUILayout.FlexibleSpace();//for vertical
        GUILayout.EndArea();
    }
}
