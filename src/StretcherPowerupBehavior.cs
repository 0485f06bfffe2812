using UnityEngine;

/// <summary>
/// Falling power-up that tells the paddle to stretch when caught.
/// </summary>
public class StretcherPowerupBehavior : MonoBehaviour {
	//Stretcher Powerup instances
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
        
        // Looked up on every trigger entry, so the sound object must exist even for non-paddle
        // hits.
        PowerupSoundEffects soundEffect = GameObject.Find ("Powerup Sound Effects").GetComponent<PowerupSoundEffects>();
        
		if (other.name == "Mid Paddle") {
			
			// Change basic paddle to stretcher paddle for a few seconds with effect
			soundEffect.rExtender();
			
			//Send message to Paddle
			GameObject.Find ("Paddle").SendMessage("powerupModeAcceptor",3);
			
			Destroy (gameObject);
		}
	}
	
	
}
