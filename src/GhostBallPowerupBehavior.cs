using UnityEngine;

/// <summary>
/// Falling power-up that spawns an extra self-moving ghost ball above the paddle when caught.
/// </summary>
public class GhostBallPowerupBehavior : MonoBehaviour {
	
	//Ghost Ball Powerup Block instances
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
			
			// Play effect
			GameObject soundEffect = GameObject.Find ("Powerup Sound Effects");
			
			// Change basic ball to ghost ball with effect for a few seconds
			soundEffect.GetComponent<PowerupSoundEffects>().rGhostBall();
			
			// Spawn a new ball to control now
			GameObject ghostBall = GameObject.Find ("Template-Ghost Ball");
				
			// Spawns at the paddle's x at a fixed height of -1.8, matching the main ball's start
			// height.
			GameObject instance = Instantiate(ghostBall, new Vector3(GameObject.Find("Paddle").transform.position.x,-1.8f,0), Quaternion.Euler (0, 0, 0)) as GameObject;
				
			// The template keeps its script disabled so the scene copy does not move; only clones
			// are enabled.
			instance.GetComponent<GhostBallScript>().enabled = true;
				
			//Bye bye power up
			Destroy (gameObject);
		}
	}
}
