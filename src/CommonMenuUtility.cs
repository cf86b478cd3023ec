using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
 * This utility class is common for both MainMenu and PauseMenu.
 * It generates type of buttons depending on their type which is handled 
 * by event occured at the gui button generation.
 */
public class CommonMenuUtility
{
		//Textures for the Button
		public static Texture2D buttonTexture;
		public static Texture2D buttonTextureOnHover;
		/// <summary>
		/// Shared pause flag. PauseButtonScript sets and reads it, and the Resume button here
		/// clears it.
		/// </summary>
		public static bool Paused = false;
		//using screen width for calculating the new screenWidth
		//this way we can have same button dimensions of all screen.
		//Since GUI.button works on pixel selection. we need to calculate
		//screen-drpi.
		static float screenHeightFactor = Screen.height / 598f;
	
		/// <summary>
		/// Uses GUILayout, so it must be called from OnGUI. It also needs a GameObject named
		/// "MainMenu" with a guiTexture, or the Find calls below throw.
		/// </summary>
		public static void GenerateMenu (IList<GenericButton> buttonList)	//This function handles the GUI
		//mechanism on button click event which is different for 
		//different scene such as mainmenu or pausemenu.
		//Buttons can be Play,Quit and Leaderboard
		{
		Rect rect = GameObject.Find ("MainMenu").gameObject.guiTexture.pixelInset;
		// Centres the backdrop at 0.6 of screen height wide and full height tall. A 1000 px tall
		// screen gives a 600 x 1000 inset at (-300, -500).
		rect.Set (-(Screen.height * 0.6f) / 2, (-Screen.height) / 2,
		          Screen.height * 0.6f, Screen.height);
		GameObject.Find ("MainMenu").gameObject.guiTexture.pixelInset = rect;
		GameObject.Find ("MainMenu").gameObject.guiTexture.enabled = true;

				//Styling the button element
				//guistyle binds the background to the button
				//Sets the button name text by applying other properties.
				GUIStyle guiStyle = new GUIStyle (GUI.skin.button);
				// screenHeightFactor is static, so it is read from Screen.height once per run. At
				// 1196 px the factor is 2 and the font is 22.
				guiStyle.fontSize = (int)(11 * screenHeightFactor);
				guiStyle.fontStyle = FontStyle.Bold;
				guiStyle.normal.background = buttonTexture;
				//hover to the button image generation
				guiStyle.hover.background = buttonTextureOnHover;
				//on active state the button image gets translucent.
				guiStyle.active.background = buttonTextureOnHover;
				//Begin the Area of the button
				GUILayout.BeginArea (new Rect(0, Screen.height * 0.45f, Screen.width, Screen.height));

                GUILayout.BeginHorizontal (); //Horizontal way of alignment of the button
				GUILayout.FlexibleSpace ();	  //The toggle effect rendered
				GUILayout.BeginVertical ();
				//Iterating the button element
				foreach (GenericButton button in buttonList) { //Generate Button Element and bind it with event

						// GUILayout.Button is true only on the event where the click is released.
						// The branches below therefore run once per click.
						if (GUILayout.Button (button.Name, guiStyle,
					//Button name assignation
				           GUILayout.Width (Screen.width * 0.5f), //Button width
				           GUILayout.Height (45))) {	//Button height
								if (button.Type == ButtonType.Play) {		//if type of button is play it loads the chosen level
										// Kept in a static so the chosen level outlives the load
										// of "LoadScene".
										NewBehaviourScript.levelIndex = button.SceneIndex;
										Application.LoadLevel ("LoadScene");
								} else if (button.Type == ButtonType.Resume) {		//if type of button is resume it resumes the game
					//when the game is paused
										Paused = false;
										// Resume restores 1.5, the same speed PauseButtonScript
										// sets when it unpauses.
										Time.timeScale = 1.5f;
								} else if (button.Type == ButtonType.Exit) {		//Type of button is Exit it quits the game
										Application.Quit ();
								} else if (button.Type == ButtonType.LeaderBoard) {	//A Leaderboard is created depending on the
										//SceneIndex
										MenuScript_Main.lbSceneIndex = button.SceneIndex;
										MenuScript_Main.HideMainMenuMenu = true;
										// Only scene indexes 1, 2 and 3 open a leaderboard. Any
										// other index just sets the two flags above.
										if(MenuScript_Main.lbSceneIndex == 1)
										{
                                                GameObject.Find("PlayservicesAdmobChartboost").GetComponent<PlayServicesScript>().ShowLeaderboard("YOUR_EASY_LEADERBOARD_ID");
										}else if(MenuScript_Main.lbSceneIndex == 2)
										{
												GameObject.Find("PlayservicesAdmobChartboost").GetComponent<PlayServicesScript>().ShowLeaderboard("YOUR_HARD_LEADERBOARD_ID");
										}else if(MenuScript_Main.lbSceneIndex == 3)
										{
                                                GameObject.Find("PlayservicesAdmobChartboost").GetComponent<PlayServicesScript>().ShowLeaderboard("YOUR_GLOBAL_LEADERBOARD_ID");
										}
								}
						}
				}
				//Pops out the GUILayout
				GUILayout.EndVertical ();
				// Every Begin call above needs its matching End, or GUILayout throws. The layout
				// pass and the repaint pass must make identical calls.
				GUILayout.FlexibleSpace (); //Flexible Space is added after the button due to Toggle property
				GUILayout.EndHorizontal (); //Horizontal is ended fter the button all gets consolidated.
				GUILayout.FlexibleSpace ();
				GUILayout.EndArea ();
		}
}
