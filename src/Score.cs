/*
 * Keeps the current run's score and the stored best for the current scene, and updates the
 * on-screen score texts. A collision with a bail or stump while a ball is in play adds one point,
 * ends that ball and starts a short animation. A new best is written through DBCommon under a key
 * chosen by scene name. GetHScore reads the same keys by difficulty label for the menus.
 */
using System;
using UnityEngine;

public class Score : MonoBehaviour {

	float secondTimer;
	private int timer=30;
	public static int score=0;
	public float period = 0.1f;
	private string debugger;
	private int highScore;
	
	float screenWidth=Screen.width;
	
	public static bool hit= false;
	public static bool resetScore = false;
	
	private float hitTime;
	private bool scoreAnim = false;
	/// <summary>
	/// Scales the font to screen width: a 760-pixel-wide screen gives 40.
	/// </summary>
	int actualFontSize = (int)((float)Screen.width/380*20);
	private Color origColor=Color.white;
	
	// Use this for initialization
	void Start () {

		DBCommon.PutValue ("SomeKey", "SomeVal");
		// Reads the best for this scene before the texts are filled in.
		highScore=GetHighScore();
		score=0;
		
		Rect leftInset = GameObject.Find("ScoreBGLeft").gameObject.guiTexture.pixelInset;
		// The panel is 0.1 of the screen width tall and about 3.88 times that wide, and it sits
		// slightly left of the anchor.
		leftInset.Set(-0.15f*(screenWidth*0.45f), -(screenWidth*0.05f), screenWidth*0.1f*3.88095f, screenWidth*0.1f);
		GameObject.Find("ScoreBGLeft").gameObject.guiTexture.pixelInset = leftInset;
		
		Rect rightInset=GameObject.Find("ScoreBGRight").gameObject.guiTexture.pixelInset;
		// The right panel has the same size but is placed flush with the right edge of the screen.
		rightInset.Set(Screen.width-screenWidth*0.1f*3.88095f, -(screenWidth*0.05f), screenWidth*0.1f*3.88095f, screenWidth*0.1f);
		GameObject.Find("ScoreBGRight").gameObject.guiTexture.pixelInset = rightInset;
		
		GameObject.Find("Text_HScore").gameObject.guiText.fontSize=actualFontSize;
		
		GameObject.Find("Text_Score").gameObject.guiText.fontSize=actualFontSize;
		GameObject.Find("Text_Score_Temp").gameObject.guiText.fontSize=actualFontSize;
		
		
		Vector2 hScoreOffset=GameObject.Find("Text_HScore").gameObject.guiText.pixelOffset;
		hScoreOffset.Set(-0.5f, 0.0f);
		GameObject.Find("Text_HScore").gameObject.guiText.pixelOffset=hScoreOffset;
		
		Vector2 scoreOffset=GameObject.Find("Text_Score").gameObject.guiText.pixelOffset;
		scoreOffset.Set(0.7f*Screen.width, 0);
		GameObject.Find("Text_Score").gameObject.guiText.pixelOffset=scoreOffset;
		
		GameObject.Find("Text_Score_Temp").gameObject.guiText.pixelOffset=scoreOffset;
		
		
		GameObject.Find("Text_HScore").gameObject.guiText.text = "       " + highScore;
		GameObject.Find("Text_Score").gameObject.guiText.text = "         " + score;
		GameObject.Find("Text_Score_Temp").gameObject.guiText.text = "         " + score;
		
	}
	/// <summary>
	/// iTween calls this as the onUpdate target of the alpha tween in Update. It fades
	/// Text_Score_Temp while forcing Text_Score back to full opacity, which undoes the hiding done
	/// in OnCollisionEnter.
	/// </summary>
	void AnimateGUITextFontAlpha(float alpha)
	{
		GameObject.Find("Text_Score_Temp").gameObject.guiText.material.color=new Color(origColor.r, origColor.g,origColor.b, alpha);
		GameObject.Find("Text_Score").gameObject.guiText.material.color=new Color(origColor.r, origColor.g,origColor.b, 1f);
	}
	
	/// <summary>
	/// Called by the size tween, shrinking the new score from ten times the base font size down to
	/// the base size.
	/// </summary>
	void AnimateGUITextFontSize(int size)
	{
		GameObject.Find("Text_Score").gameObject.guiText.fontSize=size;
	}
	
	void ChangeFont(float newValue)
	{
	}
	
	// Update is called once per frame
	void Update () {
		GameObject.Find("Text_HScore").gameObject.guiText.text = "       " + highScore;
		GameObject.Find("Text_Score").gameObject.guiText.text = "         " + score;
		
		// scoreAnim is set by a scoring collision. It is cleared right after both tweens start, so
		// each point starts one pair of tweens.
		if (scoreAnim) {
			iTween.ValueTo (gameObject, iTween.Hash ("time", 0.6, "from", actualFontSize * 10, "to", actualFontSize, "onUpdate", "AnimateGUITextFontSize"));
			iTween.ValueTo (gameObject, iTween.Hash ("time", 0.6f, "from", 3.0f, "to", 0.0f, "onUpdate", "AnimateGUITextFontAlpha"));
			scoreAnim = false;
		}
	}
	
	void OnGUI() {

	}
	
	void OnCollisionEnter(Collision collision) {
		
		// Only objects named after the bails or the three stumps can score.
		if(collision.gameObject.name == "Bail1" || collision.gameObject.name == "Bail2" || collision.gameObject.name=="StumpLeg" || collision.gameObject.name=="StumpM" || collision.gameObject.name=="StumpOff" ){
			if(Thond.isBallInPlay || Thond_Medium.isBallInPlay)
			{
				// Both flags are cleared, so a ball that hits several stump parts scores only
				// once.
				Thond.isBallInPlay=Thond_Medium.isBallInPlay=false;
				hitTime=Time.time;
				scoreAnim=true;
				
				// Text_Score_Temp shows the score before the increment and Text_Score is hidden.
				// The old value then fades while the new one grows into place.
				GameObject.Find("Text_Score_Temp").gameObject.guiText.text = "         " + score;
				GameObject.Find("Text_Score_Temp").gameObject.guiText.material.color=new Color(origColor.r, origColor.g,origColor.b, 1f);
				GameObject.Find("Text_Score").gameObject.guiText.material.color=new Color(origColor.r, origColor.g,origColor.b, 0f);
				
				score++;
				
				if(score>highScore)
				{
					highScore=score;
					
					// Scene names are matched case-sensitively here. A scene with any other name
					// keeps the new best only in memory.
					if (Application.loadedLevelName == "Thond")
						DBCommon.PutValue ("HighScore",highScore.ToString());
					else if (Application.loadedLevelName == "Thond_Hard")
						DBCommon.PutValue ("HighScoreHard",highScore.ToString());
					else if (Application.loadedLevelName == "Thond_Medium")
						DBCommon.PutValue ("HighScoreMedium",highScore.ToString());
					
					
				}
				
				resetScore=false;
				hit=true;
			}
		}
		
	}
	
	/// <summary>
	/// Maps "Easy", "Medium" and "Hard" to their storage keys. Any other label keeps "0" and
	/// returns 0, and an empty or null stored value also returns 0. A non-numeric value makes
	/// Convert.ToInt32 throw to the caller.
	/// </summary>
	public static int GetHScore(string levelName)
	{
		string highScore="0";
		
		if (levelName == "Easy")
			highScore=DBCommon.GetValue ("HighScore");
		else if (levelName == "Hard")
			highScore=DBCommon.GetValue ("HighScoreHard");
		else if (levelName == "Medium")
			highScore=DBCommon.GetValue ("HighScoreMedium");
		
		if(!string.IsNullOrEmpty(highScore))
		{
			return(Convert.ToInt32(highScore));
		}
		return 0;
	}
	
	/// <summary>
	/// Same rules as GetHScore, but the key is picked from the exact loaded scene name. Scenes
	/// other than the three named return 0.
	/// </summary>
	private int GetHighScore()
	{
		
		string highScore="0";
		
		if (Application.loadedLevelName == "Thond")
			highScore=DBCommon.GetValue ("HighScore");
		else if (Application.loadedLevelName == "Thond_Hard")
			highScore=DBCommon.GetValue ("HighScoreHard");
		else if (Application.loadedLevelName == "Thond_Medium")
			highScore=DBCommon.GetValue ("HighScoreMedium");
		
		
		if(!string.IsNullOrEmpty(highScore))
		{
			return(Convert.ToInt32(highScore));
		}
		return 0;
	}
	
}
