/*
 * A falling slow-ball pickup. Each physics tick it spins by random amounts per axis and drops by
 * fallingSpeed in world space. When the Mid Paddle touches it, it plays the slow-ball sound,
 * lowers the ball's startSpeed and removes itself.
 */
using UnityEngine;

public class SlowBallPowerupBehavior : MonoBehaviour {
	//Slow ball powerup instances
	public string animationName = "Take 001";
	
	private float rotateX;
	private float rotateY;
	private float rotateZ;
	
	public float fallingSpeed = -0.07f;
	

	// Use this for initialization
	void Start () {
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
			
			PowerupSoundEffects soundEffect = GameObject.Find ("Powerup Sound Effects").GetComponent<PowerupSoundEffects>();
			
			soundEffect.rSlowBall();
			
			GameObject ball = GameObject.Find ("Ball");
			BallScript ballScript = ball.GetComponent<BallScript>();
			
			// Half of the 0.1 default; BallScript copies startSpeed into ySpeed at launch, so the
			// change shows on the next launch.
			ballScript.startSpeed = 0.05F;

			Destroy (gameObject);
		}
	}
}
