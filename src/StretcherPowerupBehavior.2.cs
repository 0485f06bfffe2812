/*
 * Falls while spinning at random per-axis rates. On touching Mid Paddle it sends mode 3 to Paddle,
 * which PaddleScript treats as the stretch, and removes itself.
 */
using UnityEngine;

public class StretcherPowerupBehavior : MonoBehaviour {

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
		// The first call schedules removal five seconds out, so an uncaught powerup leaves within
		// that time.
		Destroy(gameObject, 5f);
	}

	void OnTriggerEnter (Collider other) {

		if ( other.name == "Mid Paddle" )
		{
			GameObject.Find("Paddle").SendMessage("powerupModeAcceptor", 3);
			Destroy(gameObject);
		}
	}
}
