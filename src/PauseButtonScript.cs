using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PauseButtonScript : MonoBehaviour
{
		//creating global Textures for use on buttons
		// Sound texture
		public Texture2D buttonTextureMute;
		public Texture2D buttonTextureUnMute;
		public Texture2D buttonTextureMain;
		public static bool paused = false;
		IList<GenericButton> buttonList;
		GameObject pauseMenu;
		float screenHeightFactor = Screen.height / 598f;
		// Use this for initialization
		void Start ()
		{
        buttonTextureMain = buttonTextureUnMute;
		}
		
		// Update is called once per frame
		void Update ()
		{
				// While paused, the mute texture shows unless Thond.isHSMenuInstantiated is set.
				if (CommonMenuUtility.Paused && !Thond.isHSMenuInstantiated) {
						buttonTextureMain = buttonTextureMute;
				} else {
						buttonTextureMain = buttonTextureUnMute;
				}
		}

		void OnGUI ()
		{
				buttonList = new List<GenericButton> ();
				//Buttons vector handled wiht different Boolean operators
				buttonList.Add (new GenericButton ("Sound", ButtonType.Sound));
				//Styling the button element
				GUIStyle guiStyle = new GUIStyle ();
				guiStyle.fontSize = (int)(11 * screenHeightFactor);
				guiStyle.fontStyle = FontStyle.Bold;
				guiStyle.alignment = TextAnchor.MiddleCenter;
				guiStyle.normal.background = buttonTextureMain;
				guiStyle.hover.background = buttonTextureMain;
				// The area's y is 20 + 0.095 * screen width. At 800 px wide that is 96 px.
				guiStyle.active.background = buttonTextureMain;

				//Begin the Area of the button
				GUILayout.BeginArea (new Rect (Screen.width / 4f * 3f, 20f - Screen.width * 0.025f + Screen.width * 0.1f * 1.2f, Screen.width / 4f, Screen.height / 4f));

				GUILayout.FlexibleSpace ();	//To allow flexible adjustment of the button
				GUILayout.BeginHorizontal ();			//align them
				GUILayout.FlexibleSpace ();
				GUILayout.BeginVertical ();
				//Iterating the button element
				foreach (GenericButton button in buttonList) {
						//Generate Button Element and bind it with event
						if (GUILayout.Button (string.Empty, guiStyle, 
				                   GUILayout.Width (48 * screenHeightFactor * 0.75f), 
				                   GUILayout.Height (48 * screenHeightFactor * 0.75f))) {
								// A timeScale of 0 stops time-scaled updates. The menu is kept in
								// Thond.pauseMenu so that the next click can destroy it.
								if (button.Type == ButtonType.Sound && !CommonMenuUtility.Paused) {
										CommonMenuUtility.Paused = true;
										Time.timeScale = 0;
										Thond.pauseMenu = Instantiate (Resources.Load ("Pause_Menu")) as GameObject;
								} else if (button.Type == ButtonType.Sound && 
								           CommonMenuUtility.Paused && 
								           !Thond.isHSMenuInstantiated) {
										// Unpausing is refused while Thond.isHSMenuInstantiated is
										// true.
										CommonMenuUtility.Paused = false;
										// Matches the 1.5 speed set by Resume in
										// CommonMenuUtility.
										Time.timeScale = 1.5f;
										Destroy (Thond.pauseMenu);
								}
						}
						// These End calls run once per list entry, so they balance the Begin calls
						// above only while the list holds exactly one button.
						GUILayout.EndVertical ();
						GUILayout.FlexibleSpace ();//Adding flexible space after the buttons
						GUILayout.EndHorizontal ();//last button is pressed
						GUILayout.FlexibleSpace ();
						GUILayout.EndArea ();
				}
		}
}
