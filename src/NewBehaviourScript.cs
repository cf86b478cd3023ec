/*
 * Runs the loading screen. It sizes four stacked "Loading" textures and the loading text to the
 * screen, starts an asynchronous load of the level in the static levelIndex, and cycles the
 * textures so one is visible at a time. Callers set levelIndex before this scene starts.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

	private float loadwidth, loadheight;
	private float frameTime;
	private int frame=1;
	bool asyncCalled;
	public static string levelName=string.Empty;
	public static int levelIndex;



	// Use this for initialization
	void Start () {
		GameObject.Find("LoadingText").gameObject.guiText.fontSize=(int)(Screen.height*0.05f);


		loadwidth=Screen.width*0.8f;
		// Keeps the textures' 302:62 shape. An 800-pixel-wide screen gives a width of 640 and a
		// height of about 131.4.
		loadheight=loadwidth*62/302;
		// All four frames are hidden before the first is shown, so exactly one is visible at the
		// start.
		Disable_all_loading();
		Rect rect=GameObject.Find("Loading1").gameObject.guiTexture.pixelInset;
		rect.Set(-loadwidth/2, -loadheight/2, loadwidth, loadheight);
		
		GameObject.Find("Loading1").gameObject.guiTexture.pixelInset=rect;
		GameObject.Find("Loading2").gameObject.guiTexture.pixelInset=rect;
		GameObject.Find("Loading3").gameObject.guiTexture.pixelInset=rect;
		GameObject.Find("Loading4").gameObject.guiTexture.pixelInset=rect;
		
		GameObject.Find("Loading1").gameObject.guiTexture.enabled=true;
		
		
		frameTime = Time.time;
		// Uses the levelIndex set by the menus before they loaded this scene.
		Application.LoadLevelAsync(levelIndex);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Every 0.1 s the frame advances 1, 2, 3, 4 and then wraps back to 1. The matching
		// "LoadingN" texture is the only one enabled.
		if (Time.time - frameTime > 0.1) {
						frame++;
			if (frame == 5)
					frame = 1;
						frameTime = Time.time;
			

			Disable_all_loading ();
			
			GameObject.Find("Loading"+frame.ToString()).gameObject.guiTexture.enabled=true;

				}

		
		
		if (Application.GetStreamProgressForLevel(levelIndex)==1 && frame==4)
	    {
		}
		
		
	}

	void Disable_all_loading()
	{
		GameObject.Find("Loading1").gameObject.guiTexture.enabled=false;
		GameObject.Find("Loading2").gameObject.guiTexture.enabled=false;
		GameObject.Find("Loading3").gameObject.guiTexture.enabled=false;
		GameObject.Find("Loading4").gameObject.guiTexture.enabled=false;
	}
}
