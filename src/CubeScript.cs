/*
 * Stores each cube's starting position and rotation so ResetPosition can put it back at rest. All
 * cubes share static fields in CommonStump that hold the time of the first collision any of them
 * has had since the latest Start.
 */
using UnityEngine;

public class CommonStump{
	public static float timeOfHit;
	public static bool firstHit=true;
}

public class CubeScript : MonoBehaviour {

	Vector3 startPos;
	Quaternion startRot;
	float delta;
	
	private Color randomCubeColor;
	// Use this for initialization
	void Start () {
		CommonStump.firstHit=true;
		startPos=transform.position;
		startRot=transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time - CommonStump.timeOfHit >3.0f)
		{
		}
	}
	public void ResetPosition()
	{
		// Both velocities are cleared so leftover motion does not carry the body away from the
		// restored pose.
		rigidbody.velocity=Vector3.zero;
		rigidbody.angularVelocity=Vector3.zero;
		transform.position=startPos;
		transform.rotation=startRot;
	}
	void OnCollisionEnter(Collision collision) {
		// Only the first collision after a Start sets timeOfHit. Later hits on any cube leave it
		// unchanged until some cube's Start sets firstHit back to true.
		if(CommonStump.firstHit){
			CommonStump.firstHit=false;
			CommonStump.timeOfHit=Time.time;
		}
	}
	
}
