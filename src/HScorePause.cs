/*
 * Shows a centred two-button overlay, Submit Score and Resume, over a background texture, and
 * marks the game paused while it is up. Either button clears Thond.isHSMenuInstantiated, destroys
 * this overlay, sets Time.timeScale back to 1.5 and clears CommonMenuUtility.Paused. Submit Score
 * first posts Thond.currentHighScore to a leaderboard chosen by scene name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HScorePause : MonoBehaviour {

	public IList<GenericButton> buttonList;
	public Texture2D buttonTexture;
	public Texture2D buttonTextureOnHover;
	public UnityEngine.Font buttonFont;

	//variable for screen resolution
	float screenHeightFactor = (float)Screen.height / 598;

	// Use this for initialization
	void Start () {
		var rect = guiTexture.pixelInset;
		// Centres the backdrop on its anchor. Its width is 0.27 of the screen height, slightly
		// wider than the 0.258 used for the buttons. Its height is 2.2 button heights, which
		// leaves 10% spare for each of the two buttons.
		rect.Set(-Screen.height*0.6f*0.45f/2, -(48*screenHeightFactor*2.2f)/2, Screen.height*0.6f*0.45f, 48*screenHeightFactor*2.2f);
		guiTexture.pixelInset = rect;
		
		// The overlay counts as a pause from its first frame. Every button path later clears the
		// flag.
		CommonMenuUtility.Paused = true;
	}


	void DestroyHandler(){
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI() {
		// The list is rebuilt on every OnGUI call, so the labels and types here are the whole menu
		// definition.
		buttonList = new List<GenericButton>();
		buttonList.Add(new GenericButton("    Submit Score", ButtonType.SubmitScore ));
		buttonList.Add(new GenericButton("Resume", ButtonType.Resume ));
		
		GUIStyle customButton = new GUIStyle(GUI.skin.button);
		customButton.font=buttonFont;
		customButton.fontSize = (int)(15 * screenHeightFactor);
		customButton.fontStyle = FontStyle.Normal;
		
		customButton.normal.background = buttonTexture;
		customButton.hover.background = buttonTextureOnHover;
		customButton.active.background = buttonTextureOnHover;


		// Flexible spaces before and after both the horizontal and vertical groups centre the
		// button column on screen.
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
		
		GUILayout.FlexibleSpace();//for vertical
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();//for horizontal
		GUILayout.BeginVertical();
		
		
		foreach(var button in buttonList)
		{
			// GUILayout.Button returns true only on the GUI event in which the click completes, so
			// each branch below runs once per press.
			if (GUILayout.Button(button.Name, customButton, new GUILayoutOption[]{GUILayout.Width(Screen.height*0.6f*0.43f), GUILayout.Height(48*screenHeightFactor)})) {
				if (button.Type == ButtonType.Action)
				{
					NewBehaviourScript.levelIndex=button.SceneIndex;
					Application.LoadLevel("LoadScene");

		
				}
				else if (button.Type == ButtonType.Resume)
				{
					// The flag is cleared before the object is destroyed. Destroy takes effect
					// later in the frame, so the lines that follow still run.
					Thond.isHSMenuInstantiated=false;
					Destroy(gameObject);
					Time.timeScale=1.5f;

					CommonMenuUtility.Paused = false;
				}
				else if (button.Type == ButtonType.MainMenu)
				{
					Time.timeScale=1.5f;
	
					CommonMenuUtility.Paused = false;
					Application.LoadLevel("Menu_Thond");
				}
				else if (button.Type == ButtonType.Exit)
				{
					Application.Quit();
				}
				else if(button.Type == ButtonType.SubmitScore)
				{
					// The score comes from Thond.currentHighScore rather than the Score component.
     // The leaderboard is picked by the current scene name, compared in lower case.
     if(Application.loadedLevelName.ToLower() == "thond")
     GameObject.Find("PlayservicesAdmobChartboost").GetComponent<PlayServicesScript>().PostScore(Thond.currentHighScore, "LEADERBOARD_ID_EASY");
    else if(Application.loadedLevelName.ToLower() == "thond_hard")
     GameObject.Find("PlayservicesAdmobChartboost").GetComponent<PlayServicesScript>().PostScore(Thond.currentHighScore, "LEADERBOARD_ID_HARD");
    else if(Application.loadedLevelName.ToLower() == "thond_medium")
     GameObject.Find("PlayservicesAdmobChartboost").GetComponent<PlayServicesScript>().PostScore(Thond.currentHighScore, "LEADERBOARD_ID_MEDIUM");
				

					// This runs whether or not a leaderboard matched. In a scene with any other
					// name, the overlay still closes and the game resumes, but nothing is posted.
					Thond.isHSMenuInstantiated=false;
					Destroy(gameObject);
					Time.timeScale=1.5f;
					CommonMenuUtility.Paused = false;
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
