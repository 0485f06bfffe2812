/*
 * Falls while spinning at random per-axis rates between -1 and 1 degrees per step. On touching Mid
 * Paddle it sends mode 4 to Ball and removes itself.
 */
using UnityEngine;

public class SpeedBallPowerupBehavior : MonoBehaviour {

	public string animationName = "Take 001";
	float rotateX;
	float rotateY;
	float rotateZ;
	public float fallingSpeed = -0.07f;

	void Start () {
		rotateX = Random.value * 2 - 1;
		rotateY = Random.value * 2 - 1;
		rotateZ = Random.value * 2 - 1;
		GetComponent<Animation>()[animationName].wrapMode = WrapMode.Loop;
	}
	
	void FixedUpdate () {
		transform.Rotate (rotateX, rotateY, rotateZ);
		transform.Translate (0, fallingSpeed, 0, Space.World); 
		// The first call schedules removal ten seconds out, so an uncaught powerup leaves within
		// that time.
		Destroy(gameObject, 10f);
	}

	void OnTriggerEnter (Collider other) {

		if ( other.name == "Mid Paddle" )
		{
			GameObject.Find("Ball").SendMessage("powerupModeAcceptor", 4);
			Destroy(gameObject);
		}
	}
}
