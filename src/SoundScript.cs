/*
 * Draws a single sound toggle button and keeps the mute choice under the "Sound" key in DBCommon.
 * Awake silences audio and sets the time scale to 1.5, then Start restores the volume and button
 * texture from the stored value. Each click flips the volume, the texture and the stored value
 * together. Update keeps the screen awake while it is being touched.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundScript : MonoBehaviour
{
	
	public Texture2D buttonTextureMute;
	public Texture2D buttonTextureUnMute;
	public Texture2D buttonTextureMain;
	private float timeoutTime;
	private IList <GenericButton> buttonList;
	/// <summary>
	/// Scales sizes against a 598-pixel-high screen; at a height of 1196 the factor is 2, giving a
	/// font size of 22 and a 72-pixel button.
	/// </summary>
	private float screenHeightFactor = Screen.height / (598.0f);
	private static bool muted = false;
	
	void Awake () 
	{
		
		AudioListener.volume = 0;
		Time.timeScale = 1.5f;
		
	}
	
	
	// Use this for initialization
	void Start () {
		
		timeoutTime = Time.time ;
		// An empty stored value gets a placeholder, which is not "Mute", so sound starts on.
		if(DBCommon.GetValue("Sound") == string.Empty)
		{
			DBCommon.PutValue("Sound","DummyValue");
				
		}
		else
		{
			DBCommon.PutValue("Sound",DBCommon.GetValue("Sound"));
		}
		
		if(DBCommon.GetValue("Sound") == "Mute")
		{
			buttonTextureMain = buttonTextureUnMute;
			AudioListener.volume = 0;	
		}
		else
		{
			buttonTextureMain = buttonTextureMute;
			AudioListener.volume = 1;
		}
			
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.touchCount > 0)
		{
			timeoutTime = Time.time ;	
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
		// After 60 seconds with no touch, the device's own sleep setting applies again.
		if ( Time.time - timeoutTime > 60f)
		{
			
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			
		}
			
	}
	
	void OnGUI()
	{
		
		
		// The list is rebuilt on every OnGUI call.
		buttonList = new List<GenericButton>();
		buttonList.Add(new GenericButton("Sound", ButtonType.Sound));
		
		
        GUIStyle buttonStyle = new GUIStyle();
        buttonStyle.fontSize = (int)( 11 * screenHeightFactor);
        buttonStyle.fontStyle = FontStyle.Bold;
        buttonStyle.stretchWidth = true;
        buttonStyle.stretchHeight = true;
		buttonStyle.normal.background = buttonTextureMain;
		buttonStyle.hover.background  = buttonTextureMain;
		buttonStyle.active.background = buttonTextureMain;
		buttonStyle.alignment = TextAnchor.MiddleCenter;
        
		if(Application.loadedLevelName == "Menu_Thond")
		{
			GUILayout.BeginArea(new Rect(0, 3.3f * (Screen.height/4f), Screen.width/4f, Screen.height/4f));
		}
		else
		{
			// Outside "Menu_Thond" the area's top depends on screen width: at width 800 it is 20 -
			// 20 + 96 = 96.
			GUILayout.BeginArea(new Rect(0, (20 - (Screen.width*0.025f) + (Screen.width*0.1f * 1.2f )), Screen.width/4f, Screen.height/4f));
		}
		
		
        GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();
		
		
		
        foreach (GenericButton button in buttonList)
        {
            if (GUILayout.Button(string.Empty, buttonStyle, GUILayout.Width(48 * screenHeightFactor * 0.75f), GUILayout.Height(48 * screenHeightFactor * 0.75f)))
            {
				if(button.Type == ButtonType.Sound)
				{
					
					// The stored value, not a field, decides which way the toggle goes.
					if(DBCommon.GetValue("Sound") == "Mute")
					{
						AudioListener.volume = 1;
						
						buttonTextureMain = buttonTextureMute;
						DBCommon.PutValue("Sound","UnMute");
						
					}
					else
					{
						AudioListener.volume = 0;
						
						buttonTextureMain = buttonTextureUnMute;
						DBCommon.PutValue("Sound", "Mute");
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
