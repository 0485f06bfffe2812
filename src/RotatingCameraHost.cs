/*
 * Each frame, yaws the object by the Ball Follower's x times rotationFactor; at x = 3 and factor 2
 * that is 6 degrees.
 */
using UnityEngine;

public class RotatingCameraHost : MonoBehaviour {

	GameObject ballFollower;
	public float rotationFactor = 2.0f;
	float skew;

	void Awake ()
	{
		ballFollower = GameObject.Find("Ball Follower");
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		skew = ballFollower.transform.position.x * rotationFactor;
		transform.eulerAngles = new Vector3(0f, skew, 0f);
	}
}
