/*
 * A falling speed-ball pickup that spins and drops like the other pickups. On contact with the Mid
 * Paddle, it plays the speed sound, raises the main ball's startSpeed and destroys itself.
 */
using UnityEngine;

public class SpeedBallPowerupBehavior : MonoBehaviour {
	//Speed ball powerup instances
	public string animationName = "Take 001";
	
	private float rotateX;
	private float rotateY;
	private float rotateZ;
	
	public float fallingSpeed = -0.07f;

	// Use this for initialization
	void Start () {
		// Each spin rate is Random.value * 2 - 1, between -1 and 1 degree per tick.
		rotateX = Random.value * 2 - 1;
		rotateY = Random.value * 2 - 1;
		rotateZ = Random.value * 2 - 1;
		GetComponent<Animation>()[animationName].wrapMode = WrapMode.Loop;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		transform.Rotate (rotateX,rotateY,rotateZ);
		transform.Translate (new Vector3(0,fallingSpeed,0), Space.World);

		//Time to dissapear
		Destroy (gameObject,5);
	}
	
	
	private void OnTriggerEnter (Collider other) {
		
		if (other.name == "Mid Paddle") {
			
			//Change ball speed
			
			GameObject powerSound = GameObject.Find ("Powerup Sound Effects");
            
            PowerupSoundEffects soundEffect = powerSound.GetComponent<PowerupSoundEffects>();
			
			soundEffect.rSpeedBall();
			
			GameObject ball = GameObject.Find ("Ball");
			BallScript ballScript = ball.GetComponent<BallScript>();
			
			// Up from the 0.1 default. BallScript uses startSpeed as the launch ySpeed, so the
			// next launch moves 0.15 per tick instead of 0.1.
			ballScript.startSpeed = 0.15f;

			Destroy (gameObject);
		}
	}
}
