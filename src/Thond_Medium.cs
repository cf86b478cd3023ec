/*
 * Runs the medium-difficulty ball. Start throws the first ball at once with an impulse and gravity
 * on, and later balls wait at the start spot until a release launches them. Update applies a spin
 * of floatBallTorque * 100 once the ball passes z = 8 and handles the Escape pause. It resets
 * ball, stumps, bails, score and camera when the ball leaves the pitch. It shares Thond's static
 * currentHighScore and pauseMenu and keeps its own static isBallInPlay and ballStarted.
 */
using UnityEngine;
using System.Collections;

public class Thond_Medium : MonoBehaviour {
	
	public float speed;
	
	public float clampforce;
	
	public Vector2 touchDeltaPosition;
	
	/// <summary>
	/// Vector2.zero means no start recorded yet; the first Moved touch whose ray hits the ball sets
	/// it, and a launch clears it.
	/// </summary>
	private Vector2 touchPositionStart;
	private Vector2 touchPositionEnd;
	
	
	public GUIText guitextBallTorque;
	private RaycastHit raycastHitOnBall;
	/// <summary>
	/// Start and each reset draw -5.00..4.99 and add ten times that as torque. Start then sets it
	/// to 5, so the first ball's z &gt; 8 spin is 500.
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
	
	private bool torqueApplied;
	/// <summary>
	/// Set on the first floor contact of a ball and cleared at reset.
	/// </summary>
	private bool isCameraTweened;
	
	// Set if we have hit the ball
	public static bool isBallInPlay;
	
	public CubeScript stumpLeg;
	public CubeScript stumpMid;
	public CubeScript stumpOff;
	
	public CubeScript bail1;
	public CubeScript bail2;
	
	public GameObject firework;
	private float sumtime;
	
	private float thondAngle;
	
	private Ray rayBall;
	
	public static bool ballStarted = false;
	
	void Awake () {
	}
	
	void Start () {
		// The pause and high-score menus submit this level's best.
		Thond.currentHighScore = Score.GetHScore("Medium");
		CommonStump.timeOfHit = float.MaxValue;
		
		torqueApplied = false;

		isBallInPlay = false;

		guitextStart.material.color = Color.black;
		guitextEnd.material.color = Color.black;
		guitextBallTorque.material.color = Color.blue;

		rigidbody.collisionDetectionMode = CollisionDetectionMode.Continuous;

		sumtime = 0f;
		touchPositionStart = Vector2.zero;
		floatBallTorque = Random.Range(-500, 500);
		floatBallTorque = floatBallTorque / 100f;
		
		rigidbody.AddTorque(0.0f, 0.0f, floatBallTorque * 10);
		
		// The arrows show the spin side: 2.37 shows "<<< 2.37" and -1.2 shows "-1.2 >>>"; 0 takes
		// the second form.
		if(floatBallTorque > 0f) {
			guitextBallTorque.text = "<<<" + " " + floatBallTorque;
		} else {
			guitextBallTorque.text = floatBallTorque + " " + ">>>";
		}

		rigidbody.useGravity = true;
		
		rigidbody.angularVelocity = Vector3.zero;
		
		// The first ball is thrown at once with an impulse of (5, 7, 16).
		rigidbody.AddForce(5.0f, 7.0f, 16.0f,ForceMode.Impulse);
		floatBallTorque = 5f;
	}
	
	// Update is called once per frame
	void Update () {
		// Same one-time spin as Thond: floatBallTorque * 100 about z, and the camera rises to y =
		// 8 over 3 seconds.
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

		// Pauses without the ad calls or PauseButtonScript flag that Thond sets, and returns to
		// skip the rest of the frame.
		if(Input.GetKey(KeyCode.Escape) && !CommonMenuUtility.Paused) {
			CommonMenuUtility.Paused = true;
			Time.timeScale = 0.0f;
			
			// Opens the pause menu prefab, as Thond does.
			Thond.pauseMenu = Instantiate(Resources.Load("Pause_Menu")) as GameObject;
			return;
		}

		// The ball left the pitch. The score is zeroed when Score.hit is false, with no high-score
		// check here, and the ball waits at (0, 1.4, -15.5) without gravity.
		if(transform.position.y < 0f || transform.position.z > 25f) {
			ballStarted = false;
			
			if(Score.hit == false) {
				Score.score = 0;
				Score.resetScore = true;
			}
			
			Score.hit = false;
			
			transform.position = new Vector3(0f, 1.4f, -15.5f);
			
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			
			rigidbody.useGravity = false;
			
			floatBallTorque = Random.Range(-500, 500);
			floatBallTorque = floatBallTorque / 100f;
			
			if(floatBallTorque > 0f) {
				guitextBallTorque.text = "<<<" + " " + floatBallTorque;
			} else {
				guitextBallTorque.text = floatBallTorque + " " + ">>>";
			}
			
			// The new spin is applied at once, while the ball is held at the start.
			rigidbody.AddTorque(0.0f, 0.0f, floatBallTorque * 10);
			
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
		
		if(Input.touchCount > 0 || Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0)) {
			// There is no armed flag: touch frames count only when their ray hits the ball, but
			// any release while no ball is in play launches it.
			if(isBallInPlay == false) {
				rayBall = Camera.main.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(rayBall,out raycastHitOnBall)) {
					if(raycastHitOnBall.collider == collider && Input.touchCount > 0) {
						if(Input.GetTouch(0).phase == TouchPhase.Moved) {
							touchDeltaPosition = touchDeltaPosition + Input.GetTouch(0).deltaPosition;
							sumtime = sumtime + Input.GetTouch(0).deltaTime;
							
							if(touchPositionStart == Vector2.zero) {
								touchPositionStart = Input.GetTouch(0).position;
							}
							
							guitextStart.text = "x = " + touchPositionStart.x + "...y = " + touchPositionStart.y;
						}
					}
				}
				
				if((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) || Input.GetMouseButtonUp(0)) {
					rayBall = Camera.main.ScreenPointToRay(Input.mousePosition);
					touchDeltaPosition = touchDeltaPosition / sumtime;
					touchPositionEnd = Input.mousePosition;
					
					// Unprojects 9 units past the near plane and shows the point and its angle in
					// degrees in guitextEnd.
					Vector3 vect=GameObject.Find("GameCam").camera.ScreenToWorldPoint(new Vector3(touchPositionEnd.x,touchPositionEnd.y,Camera.mainCamera.nearClipPlane + 9f));
					thondAngle = Mathf.Atan2(vect.z, vect.x);
					guitextEnd.text = "vect = " + vect.ToString() + "...angle = " + (thondAngle * Mathf.Rad2Deg).ToString();
					
					if(touchPositionEnd.y - touchPositionStart.y == 0f) {
						floatThondXaxis = Mathf.Clamp(touchPositionEnd.x - touchPositionStart.x, -5f, 5f);
					} else {
						floatThondSlope = Mathf.Abs(touchPositionEnd.y - touchPositionStart.y) / (touchPositionEnd.x - (Screen.width / 2f));
						floatThondXaxis = Mathf.Clamp(7f / floatThondSlope, -5f, 5f);
					}
					
					rigidbody.useGravity = true;
					
					// Same sideways rule as Thond with speed 16: -16·x/z, so x = 2, z = 16 gives
					// -2, with 7 up and 16 forward.
					rigidbody.velocity = new Vector3(-16/Mathf.Tan(thondAngle), 7, 16);
					
					ballStarted = true;
					isBallInPlay = true;
					
					touchPositionStart = Vector2.zero;
					touchDeltaPosition.Set(0f, 0f);
					sumtime = 0f;
				}
			}
		}
	}
	
	void OnCollisionEnter(Collision collision) {
		// Floor contact only sets isCameraTweened, once per ball; hitting the object named Cube
		// spawns a firework at each contact point.
		if(collision.gameObject.name == "Plane" && isCameraTweened == false) {
			isCameraTweened = true;
		} else if(collision.gameObject.name == "Cube") {
			foreach(ContactPoint contact in collision.contacts) {
				Instantiate(firework, contact.point, Quaternion.identity);
			}
		} 
	}
}
