using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
 * This class takes care of the Instructions object creating 
 * button on UI and contains the code to handle the clicks
 * generated at runtime. It inherits from MonoBehaviour (Unity
 * Base Class for GameObject).
 */
public class Instructions : MonoBehaviour
{
	//creating global Textures for use on buttons
	public Texture2D buttonTextureMute;
	public Texture2D buttonTextureUnMute;
	public Texture2D buttonTextureMain;

	private Texture2D soundTex;
	//using screen width for calculating the new screenWidth
	//this way we can have same button dimensions of all screen.
	//Since GUI.button works on pixel selection. we need to calculate
	//screen-drpi.
	float screenHeightFactor = Screen.height / 598f;
	public CustomHandler buttonClicked;
	IList<GenericButton> buttonList;
	float instructionsHeight = Screen.height * .9f;
	float clickedTime = 0;
	bool instructionsShown = false;
	private GameObject sound;
	private static bool muted = false;
	// Use this for initialization
	void Start ()
	{
		// Sizes the instructions image at 0.9 of screen height with a 0.6 ratio. A 1000 px tall
		// screen gives 540 x 900 at (-270, -450).
		Rect rect = GameObject.Find ("MainMenu").gameObject.guiTexture.pixelInset;
		rect.Set (-(instructionsHeight * 0.6f) / 2, -instructionsHeight / 2, instructionsHeight * 0.6f, instructionsHeight);
		GameObject.Find ("InstuctionsImg").gameObject.guiTexture.pixelInset = rect;
		GameObject.Find ("InstuctionsImg").gameObject.guiTexture.enabled = false;
		// Seeding ensures the key and its hash exist. Re-putting a read value turns a mismatched
		// entry into "0", because GetValue returns "0" on mismatch.
		if (DBCommon.GetValue("Sound") == string.Empty) {
			DBCommon.PutValue("Sound", "DummyValue");
		} else {
			DBCommon.PutValue("Sound", DBCommon.GetValue("Sound"));
		}

		//Sound texture
		if ("Mute" == DBCommon.GetValue("Sound")) {
			// Only "Mute" mutes. "DummyValue" and "0" both leave the volume at 1. The muted state
			// shows buttonTextureUnMute.
			buttonTextureMain = buttonTextureUnMute;
			AudioListener.volume = 0;
        } else {
			buttonTextureMain = buttonTextureMute;
			AudioListener.volume = 1;
		}

		this.buttonClicked = ButtonClicked;
    }
	
	// Update is called once per frame
	void Update ()
	{
	}
	void ButtonClicked ()	//This function handls the button click.
	{
        
        GameObject.Find ("InstuctionsImg").gameObject.guiTexture.enabled = true;
        // OnGUI later rebuilds this object from Resources and renames it. Instantiate would
        // otherwise name it "MainMenu(Clone)", and Find("MainMenu") would miss it.
        Object.Destroy(GameObject.Find("MainMenu"));
		instructionsShown = true;
		// Cached before deactivation, since GameObject.Find does not return inactive objects.
		sound = GameObject.Find ("Sound");
		sound.gameObject.SetActive(false);
		buttonTextureMain = null;
		// The release that clicked the button also passes the check in OnGUI. The 0.05 s gap stops
		// that same release from closing the instructions at once.
		clickedTime = Time.time;
	}
	void OnGUI ()
	{
		// Any touch end or mouse release closes the instructions. Escape counts for as long as it
		// is held.
		if ((Input.touchCount > 0
		   && Input.GetTouch (0).phase == TouchPhase.Ended)
		    || Input.GetMouseButtonUp (0) || Input.GetKey (KeyCode.Escape)) {
			if (instructionsShown && Time.time - clickedTime > 0.05) {
				
				buttonTextureMain = "Mute" == DBCommon.GetValue("Sound") ? buttonTextureUnMute : buttonTextureMute;
				sound.SetActive (true);
                GameObject menu = Instantiate(Resources.Load("MainMenu")) as GameObject;
                menu.name = "MainMenu";

                GameObject.Find ("InstuctionsImg").gameObject.guiTexture.enabled = false;
				instructionsShown = false;
			}
		}
		buttonList = new List<GenericButton> ();
		//Buttons vector handled wiht different Boolean operators
		buttonList.Add (new GenericButton ("Instructions", ButtonType.Sound));

		//Styling the button element
		GUIStyle guiStyle = new GUIStyle ();
		// The button side is 48 * factor * 0.75. On a 598 px tall screen that is 36 px.
		guiStyle.fontSize = (int) (11 * screenHeightFactor);
		guiStyle.fontStyle = FontStyle.Bold;
		guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.normal.background = buttonTextureMain;
		guiStyle.hover.background = buttonTextureMain;
		guiStyle.active.background = buttonTextureMain;

		//Begin the Area of the button
		if (!instructionsShown) {
						//small sound button
						GUILayout.BeginArea (new Rect (3f * (Screen.width / 4f), 3.3f * (Screen.height / 4f), Screen.width / 4f, Screen.height / 4f));
				} else {

						// A zero-size area hides the sound button while the instructions are
						// shown.
						GUILayout.BeginArea (new Rect (Screen.width * 0, Screen.height * 0, 0, 0));
				}

	
		GUILayout.FlexibleSpace ();	//To allow flexible adjustment of the button
		GUILayout.BeginHorizontal ();			//align them
		GUILayout.FlexibleSpace ();
		GUILayout.BeginVertical ();
		//Generate Button Element and bind it with event
		if (GUILayout.Button (string.Empty, guiStyle, 
			                      GUILayout.Width (48 * screenHeightFactor * 0.75f), 
			GUILayout.Height (48 * screenHeightFactor * 0.75f))) {
					this.buttonClicked ();
		}
		GUILayout.EndVertical ();
		GUILayout.FlexibleSpace ();//Adding flexible space after the buttons
		GUILayout.EndHorizontal ();//last button is pressed
		GUILayout.FlexibleSpace ();
		GUILayout.EndArea ();
	}
}
