using UnityEngine;

/// <summary>
/// Falling breaker power-up; when caught by the paddle it puts all blocks and the ball into breaker
/// mode.
/// </summary>
public class BreakerPowerupBehavior : MonoBehaviour {
	
	//Breaker Block Powerup instances
	
	public string animationName = "Take 001";
	
	/// <summary>
	/// Start picks a random spin per axis from -1 to 1 degrees per physics tick.
	/// </summary>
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
	
	
	//On contact with the player mother ball, block breaker mode is triggered in all blocks and signal
	//To the ball the mode is also triggered
	private void OnTriggerEnter (Collider other) {
		
		if (other.name == "Mid Paddle") {
					
					//Send to all blocks this is block breaker mode
					//Send 1 as mode ID
					GameObject[] blocks;
					// Only blocks tagged this way enter breaker mode.
					blocks = GameObject.FindGameObjectsWithTag("Blocks");
			
					//Send message to each block
					foreach(GameObject block in blocks) {
			
						block.SendMessage("powerupModeAcceptor",1);
			
					}
					
					//Send message to Ball
					GameObject.Find ("Ball Sides").SendMessage("powerupModeAcceptor",1);
					GameObject.Find ("Ball UpDown").SendMessage("powerupModeAcceptor",1);
					GameObject.Find ("Ball").SendMessage("powerupModeAcceptor",1);
					
					Destroy (gameObject);
				}
	}
	
	
}
