/*
 * Runs one ball at a time for whichever thond scene loads it. Start draws a random spin and sizes
 * the spin indicator. Update turns a swipe that begins on the ball into a launch velocity and
 * applies the stored spin once the ball passes z = 8. It resets ball, stumps, bails, score and
 * camera once the ball drops below y = 0 or passes z = 25. Static fields such as isBallInPlay,
 * ballStarted, currentHighScore and pauseMenu are shared with other scripts, and Thond_Medium
 * writes currentHighScore and pauseMenu too. Interstitials are cached and shown through the
 * AdmobScript on the PlayservicesAdmobChartboost object.
 */
using UnityEngine;
using System.Collections;


public class Thond : MonoBehaviour {
	/// <summary>
	/// Limits the aww cue and its interstitial to once per ball; cleared at reset.
	/// </summary>
	public bool awwPlayed;
	public float speed;
	
	public float clampforce;
	

	/// <summary>
	/// Sum of touch deltas over a swipe, divided by sumtime on release to give pixels per second,
	/// then zeroed for the next swipe.
	/// </summary>
	public Vector2 touchDeltaPosition;


	/// <summary>
	/// Vector2.zero means no start recorded yet; the first Moved touch of a swipe sets it and a
	/// launch clears it.
	/// </summary>
	private Vector2 touchPositionStart;
	private Vector2 touchPositionEnd;


	public GUIText guitextBallTorque;
	private RaycastHit raycastHitOnBall;
	/// <summary>
	/// Spin for the current ball, in -5.00..4.99: an integer from Random.Range(-500, 500), upper
	/// bound excluded, divided by 100. Its sign picks the indicator, and it is scaled by 10 at
	/// launch and by 100 once the ball passes z = 8.
	/// </summary>
	private float floatBallTorque;
	private float floatThondXaxis;
	private float floatThondSlope;
	// Original camera position
	private Vector3 origCamerapos;

	//To reference camera
	private Camera mainCam;

	public GUIText guitextStart;
	public GUIText guitextEnd;
	
	/// <summary>
	/// Keeps the z &gt; 8 spin to one application per ball.
	/// </summary>
	private bool torqueApplied;
	private bool isCameraTweened;
	
	// Set if we have hit the ball
	public static bool isBallInPlay;

	
	public CubeScript stumpLeg;
	public CubeScript stumpMid;
	public CubeScript stumpOff;
	
	public CubeScript bail1;
	public CubeScript bail2;
	
	public GameObject firework;
	/// <summary>
	/// Seconds of Moved touch frames in the current swipe; the divisor for touchDeltaPosition.
	/// </summary>
	private float sumtime;
	
	public AudioSource audio1;
	public AudioSource audio2;
	
	public AudioClip ballWhoosh;
	public AudioClip floorHit;
	public AudioClip stumpHit;
	public AudioClip bailHit;
	public AudioClip applause;
	public AudioClip awww;

	/// <summary>
	/// Set only when the mouse button goes down over this ball's own collider; a release launches
	/// the ball only while it is set.
	/// </summary>
	private bool isBallTouchedSwipe;

	private Ray rayBall;

	public static bool ballStarted = false;

	/// <summary>
	/// Indicator width is 40% of the screen width and its height a fifth of that, e.g. 400 by 80
	/// pixels on a 1000-pixel-wide screen.
	/// </summary>
	float torqueIndicatorWidth = Screen.width * 0.4f;

	float thondAngle;

	/// <summary>
	/// Best score for the loaded difficulty, read in Start and raised when a run beats it.
	/// </summary>
	public static int currentHighScore;
	
	void Awake() {
	}
	
	/// <summary>
	/// Caches a fresh interstitial whenever a level loads, in addition to the one cached in Start.
	/// </summary>
	void OnLevelWasLoaded(int level) {
		GameObject.Find("PlayservicesAdmobChartboost").GetComponent<AdmobScript>().CacheInterstitial();
	}

	void Start () {
		GameObject.Find("PlayservicesAdmobChartboost").GetComponent<AdmobScript>().CacheInterstitial();
		// The first AudioSource plays the per-ball cues; the second is fetched on stump hits for
		// applause, so the object needs at least two.
		audio1 = GetComponents(typeof(AudioSource))[0] as AudioSource;

		// Scene names are compared in lower case: thond reads the Easy best, thond_hard Hard,
		// thond_medium Medium; any other scene leaves currentHighScore unchanged.
		if(Application.loadedLevelName.ToLower() == "thond") {
			currentHighScore = Score.GetHScore("Easy");
		} else if(Application.loadedLevelName.ToLower() == "thond_hard") {
			currentHighScore = Score.GetHScore("Hard");
		} else if(Application.loadedLevelName.ToLower() == "thond_medium") {
			currentHighScore = Score.GetHScore("Medium");
		}


		CommonStump.timeOfHit = float.MaxValue;
		torqueApplied = false;

		isBallInPlay = false;

		guitextStart.material.color = Color.black;
		guitextEnd.material.color = Color.black;
		guitextBallTorque.material.color = Color.white;

		guitextEnd.text = Application.loadedLevelName;
		guitextStart.text = Screen.width.ToString();
		
		rigidbody.collisionDetectionMode = CollisionDetectionMode.Continuous;
		
		sumtime = 0f;
		touchPositionStart = Vector2.zero;
		// E.g. a draw of 237 gives 2.37 and the left indicator; -120 gives -1.2 and the right one,
		// as does a draw of 0.
		floatBallTorque = Random.Range(-500, 500);
		floatBallTorque = floatBallTorque / 100f;
		
		guitextBallTorque.text = Mathf.Abs(floatBallTorque).ToString();

		// The ball hangs in place until a swipe launches it, and the launch switches gravity on.
		rigidbody.useGravity = false;


		// The inset is centred on the texture's position by offsetting it by half its width and
		// height; both indicators share it.
		Rect tempRect = GameObject.Find("GuiTextureTorque_Left").gameObject.guiTexture.pixelInset;
		tempRect.Set(-torqueIndicatorWidth/2f, -(torqueIndicatorWidth * 0.2f)/2f, torqueIndicatorWidth, torqueIndicatorWidth * 0.2f);
		GameObject.Find("GuiTextureTorque_Left").gameObject.guiTexture.pixelInset = tempRect;
		GameObject.Find("GuiTextureTorque_Right").gameObject.guiTexture.pixelInset = tempRect;
		// The font scales from 20 on a 380-pixel-wide screen, e.g. 40 at 760.
		guitextBallTorque.fontSize = (int)((Screen.width/380f) * 20);

		if(floatBallTorque > 0f) {
			GameObject.Find("GuiTextureTorque_Left").gameObject.guiTexture.enabled = true;
			GameObject.Find("GuiTextureTorque_Right").gameObject.guiTexture.enabled = false;
		} else {
			GameObject.Find("GuiTextureTorque_Right").gameObject.guiTexture.enabled = true;
			GameObject.Find("GuiTextureTorque_Left").gameObject.guiTexture.enabled = false;
		}
	}
	
	private GameObject hsPauseMenu;

	public static bool isHSMenuInstantiated;
	public static GameObject pauseMenu;
	
	// Update is called once per frame
	void Update () {
		// Once the ball passes z = 8, its spin is replaced by floatBallTorque * 100 about z and
		// the camera rises to y = 8 over 3 seconds.
		if(transform.localPosition.z > 8f && torqueApplied == false) {

			rigidbody.angularVelocity = Vector3.zero;
			rigidbody.AddTorque(0.0f, 0.0f, floatBallTorque * 100);
			
			torqueApplied = true;
			GameObject gameCam = GameObject.Find("GameCam").gameObject;
			Hashtable gameCamTweenArgs = new Hashtable();
			gameCamTweenArgs.Add("y", 8);
			gameCamTweenArgs.Add("time", 3);
			
			iTween.MoveTo(gameCam, gameCamTweenArgs);
		}

		// Escape opens the pause menu only when not already paused: it shows an interstitial,
		// caches the next one and freezes time, then returns so nothing else runs this frame.
		if(Input.GetKey(KeyCode.Escape) && !CommonMenuUtility.Paused) {
			GameObject.Find("PlayservicesAdmobChartboost").GetComponent<AdmobScript>().ShowInterstitial();
			GameObject.Find("PlayservicesAdmobChartboost").GetComponent<AdmobScript>().CacheInterstitial();

			CommonMenuUtility.Paused = true;
			PauseButtonScript.paused = true;
			Time.timeScale = 0.0f;

			pauseMenu = Instantiate(Resources.Load("Pause_Menu")) as GameObject;
			return;
		}

		// Past z = 15 with Score.hit false and a score of at least 3, the aww plays once with an
		// interstitial, and the next one is cached.
		if(transform.position.z > 15f && !awwPlayed && Score.hit == false && Score.score >= 3) {
			GameObject.Find("PlayservicesAdmobChartboost").GetComponent<AdmobScript>().ShowInterstitial();
			audio1.clip = awww;
			audio1.Play();

			awwPlayed = true;

			GameObject.Find("PlayservicesAdmobChartboost").GetComponent<AdmobScript>().CacheInterstitial();
		}

		// The ball has left the pitch, either below the floor or 25 units down it.
		if(transform.position.y < 0f || transform.position.z > 25f) {
			ballStarted = false;
			awwPlayed = false;

			// With Score.hit false the run ends: a score above the stored best shows an
			// interstitial, stores the new best, freezes time and opens the high-score menu, and
			// then the score is zeroed.
			if(Score.hit == false) {
				if(Score.score > currentHighScore) {
					GameObject.Find("PlayservicesAdmobChartboost").GetComponent<AdmobScript>().ShowInterstitial();
					GameObject.Find("PlayservicesAdmobChartboost").GetComponent<AdmobScript>().CacheInterstitial();

					isHSMenuInstantiated = true;
					currentHighScore = Score.score;
					Time.timeScale = 0.0f;
					
					hsPauseMenu = Instantiate(Resources.Load("HighscoreMenu")) as GameObject;
				}
				
				Score.score = 0;
				Score.resetScore = true;
			}
			
			Score.hit = false;
			
			// Puts the ball back at its start spot, stopped and without gravity. It draws a new
			// spin and indicator, lowers the camera to y = 2.7 over 1 second and puts the stumps
			// and bails back.
			transform.position = new Vector3(0f, 1.7f, -9.5f);
	
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
	
			rigidbody.useGravity = false;
			
			floatBallTorque = Random.Range(-500, 500);
			floatBallTorque = floatBallTorque / 100f;
			guitextBallTorque.text = Mathf.Abs(floatBallTorque).ToString();

			if(floatBallTorque > 0f) {
				GameObject.Find("GuiTextureTorque_Left").gameObject.guiTexture.enabled = true;
				GameObject.Find("GuiTextureTorque_Right").gameObject.guiTexture.enabled = false;
			} else {
				GameObject.Find("GuiTextureTorque_Right").gameObject.guiTexture.enabled = true;
				GameObject.Find("GuiTextureTorque_Left").gameObject.guiTexture.enabled = false;
			}
			GameObject gameCam = GameObject.Find("GameCam").gameObject;
			Hashtable gameCamTweenArgs = new Hashtable();
			gameCamTweenArgs.Add("y", 2.7);
			gameCamTweenArgs.Add("time", 1);
			
			iTween.MoveTo(gameCam, gameCamTweenArgs);
			
			torqueApplied = false;
			isBallInPlay = false;
			isCameraTweened = false;
			CommonStump.firstHit = true;
			CommonStump.timeOfHit = float.MaxValue;
			
			stumpLeg.ResetPosition();
			stumpMid.ResetPosition();
			stumpOff.ResetPosition();
			
			bail1.ResetPosition();
			bail2.ResetPosition();
		}
		
		// Input is handled only while no ball is in play and the game is not paused; a mouse press
		// whose ray hits this ball's collider arms the swipe.
		if(Input.touchCount > 0 || Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0)) {
			if(isBallInPlay == false && !CommonMenuUtility.Paused) {
				
				rayBall = GameObject.Find("GameCam").camera.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(rayBall, out raycastHitOnBall)) {
					if(Input.GetMouseButtonDown(0) && raycastHitOnBall.collider == collider) {
						Debug.DrawRay(rayBall.origin, rayBall.direction * 10, Color.yellow);
						isBallTouchedSwipe = true;
						guitextEnd.text = isBallTouchedSwipe.ToString();
					}
				}
				
				// Moved touch frames add up delta and time, and the first such frame records the
				// start position.
				if(Input.touchCount > 0) {
					if(Input.GetTouch(0).phase == TouchPhase.Moved) {
						guitextEnd.text = "touch moved" + isBallTouchedSwipe.ToString();
						touchDeltaPosition = touchDeltaPosition + Input.GetTouch(0).deltaPosition;
						sumtime = sumtime + Input.GetTouch(0).deltaTime;
						
						if(touchPositionStart == Vector2.zero) {
							touchPositionStart = Input.GetTouch(0).position;
						}
						
						guitextStart.text = "x = " + touchPositionStart.x + "...y = " + touchPositionStart.y;
					}
				}
				
				if(isBallTouchedSwipe) {
					// Releasing an armed swipe, by touch end or mouse up, launches the ball.
					if((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) || Input.GetMouseButtonUp(0)) {
						isBallTouchedSwipe = false;
						
						guitextEnd.text = "Touch ended=" + isBallTouchedSwipe.ToString();
						touchDeltaPosition = touchDeltaPosition / sumtime;
						touchPositionEnd = Input.mousePosition;
						
						// Just in case if the thond ball is straight and we have the exceptional case when y-axis doesn't change with touch
						if(touchPositionEnd.y - touchPositionStart.y == 0f) {
							floatThondXaxis = Mathf.Clamp(touchPositionEnd.x - touchPositionStart.x, -5f, 5f);
						} else {
							// Otherwise the rise is divided by the release point's horizontal
							// offset from screen centre and 7 is divided by that slope: a rise of
							// 200 at 100 pixels right of centre gives slope 2 and 3.5, clamped to
							// ±5.
							floatThondSlope = Mathf.Abs(touchPositionEnd.y - touchPositionStart.y) / (touchPositionEnd.x - (Screen.width / 2f));
							floatThondXaxis = Mathf.Clamp(7f / floatThondSlope, -5f, 5f);
						}
						
						rigidbody.useGravity = true;
						
						// The release point is unprojected 6.5 units past the near plane, and its
						// angle in the x-z plane sets the sideways speed.
						Vector3 vect = GameObject.Find("GameCam").camera.ScreenToWorldPoint(new Vector3(touchPositionEnd.x, touchPositionEnd.y,Camera.mainCamera.nearClipPlane + 6.5f));
						thondAngle = Mathf.Atan2(vect.z, vect.x);
						// -13/tan(atan2(z, x)) equals -13·x/z, so x = 1, z = 13 gives -1 and x = 0
						// gives about 0, a straight ball; up is 7 and forward 13.
						rigidbody.velocity = new Vector3(-13/Mathf.Tan(thondAngle), 7, 13);
						rigidbody.AddTorque(5.0f, 0.0f, floatBallTorque * 10);
						
						audio1.clip = ballWhoosh;
						audio1.Play();

						ballStarted = true;
						isBallInPlay = true;
						
						// Clears the swipe state so the next swipe starts fresh.
						touchPositionStart = Vector2.zero;
						touchDeltaPosition.Set(0f, 0f);
						sumtime = 0f;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Sounds are picked by the name of the object hit: Plane for the floor; StumpLeg, StumpM or
	/// StumpOff for the stumps, which also start applause on the second AudioSource.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.name == "Plane") {
			audio1.clip = floorHit;
			audio1.Play();
		} else if(collision.gameObject.name == "StumpLeg" || collision.gameObject.name == "StumpM" || collision.gameObject.name == "StumpOff") {
			audio1.clip = stumpHit;
			audio1.Play();
			audio2 = GetComponents(typeof(AudioSource))[1] as AudioSource;
			audio2.clip = applause;
			audio2.Play();
		}
	}
}
