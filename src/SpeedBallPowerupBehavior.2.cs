using UnityEngine;

public class SpeedBallPowerupBehavior : MonoBehaviour {

	public string animationName = "Take 001";
	/// <summary>
	/// Each axis spins at a random rate between -1 and 1 degrees per physics step.
	/// </summary>
	float rotateX = Random.value * 2 - 1;
	float rotateY = Random.value * 2 - 1;
	float rotateZ = Random.value * 2 - 1;
	public float fallingSpeed = -0.07f;

	void Start () {
		GetComponent<Animation>()[animationName].wrapMode = WrapMode.Loop;
	}
	
	void FixedUpdate () {
		transform.Rotate (rotateX, rotateY, rotateZ);
		transform.Translate (0, fallingSpeed, 0, Space.World); 
		// Repeated delayed Destroy calls remove the item within 10 seconds of spawning.
		Destroy(gameObject, 10f);
	}

	void OnTriggerEnter (Collider other) {

		if ( other.name == "Mid Paddle" )
		{
			// Mode 4 is sent to the Ball object.
			GameObject.Find("Ball").SendMessage("powerupModeAcceptor", 4);
			Destroy(gameObject);
		}
	}
}
