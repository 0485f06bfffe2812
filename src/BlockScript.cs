using UnityEngine;

/// <summary>
/// A block that takes hitCount hits, changes color per hit, scores points and may drop a power-up
/// when destroyed.
/// </summary>
public class BlockScript : MonoBehaviour {

	public int hitCount;
	/// <summary>
	/// Set by the ball trigger's damageAcceptor; each set allows at most one hit, then is cleared.
	/// </summary>
	private bool okToAcceptDamage;
	private GameObject gameLogic;
	private GameObject destroyedBlockTemplate;
	private int scoreFactor;
	
	private float laterTime;
	private bool breakerMode;
	private bool runDestroyOnce;
	private int outOf;
	
	

	private void Awake () {

		gameLogic = GameObject.Find ("Main Camera");
		destroyedBlockTemplate = GameObject.Find ("Template-DestroyedBlock");
	
		//Get ball count
		if (PlayerPrefs.HasKey("BallCount")) {
			
			// Points per hit are 75 divided by this value with integer division: 3 balls give 25,
			// 4 give 18.
			scoreFactor = PlayerPrefs.GetInt ("BallCount");
			
		} else {
			
			// Fallback keeps the divisor nonzero when no ball count is saved.
			scoreFactor = 3;	
		}
		

		
	}

	
	// The GameObject color is set by it's hit count value
	private void Start() {
		
		// default is 3
		if (hitCount ==  3) {
			
			GetComponent<Renderer>().material.color = new Color (1f,0.5f,0.5f);
		}
		
		if (hitCount ==  2) {
			
			GetComponent<Renderer>().material.color = new Color (1f,1f,0.5f);
		}
		
		if (hitCount ==  1) {
			
			GetComponent<Renderer>().material.color = new Color (0.5f,0.5f,1f);
		}
	}

	
	void Update () {
		
		//After power up time runs, return block breaker mode to false
		if (breakerMode == true) {
			
			if (Time.timeSinceLevelLoad > laterTime) {
				
				breakerMode = false;
			}	
		}		
	}

	// Damage acceptors for the front, back, top and botton of the ball
	// Check for power up status breaker mode first
	// 
	// Score is given to the gamelogic plaque for the amount of pts configured
	// by each ball setting value and position in the wave.
	
	
	private void OnTriggerEnter (Collider other) {
	
		// Check for breaker mode
		if (breakerMode && okToAcceptDamage) {
			
			// Destroy block
			if ((other.name == "Ball Sides") || (other.name == "Ball UpDown")) {
				
				// Prevent recursion error when physics hits block multiple times
				if (!runDestroyOnce) {
					
					// Guards against destroying and spawning debris twice when several triggers
					// fire in one step.
					runDestroyOnce = true;
				
				// Destroy self
				selfDestructSequence ();
				}
				
			}	
		}
		
		// Check to see if block is receiving damage
		if (okToAcceptDamage) {
			

			// Basic ball direction determines where block gets hit
			// Player or ghost balls need to be acceptable as they damage the blocks
			if ((other.name == "Ball Sides") || (other.name == "Ball UpDown") || (other.name == "Ghost Ball Sides") || (other.name == "Ghost Ball UpDown")) {
		
				// Ghost ball children count as hits too, not just the player's ball.
				hitCount--;
				
				// Add score for the hit
				gameLogic.SendMessage ("ChangeScore",(75/scoreFactor));
				
				// Lower block state to second color after first damage of three
				if (hitCount == 2) {
					
					GetComponent<Renderer>().material.color = new Color (1f,1f,0.5f);
					GetComponent<Renderer>().material.SetColor("_Emission",new Color (0.5f,0.5f,0f));
				}
				
				// Lower block state to third color after first damage of two
				if (hitCount == 1) {
					
					GetComponent<Renderer>().material.color = new Color (0.5f,0.5f,1f);
					GetComponent<Renderer>().material.SetColor("_Emission",new Color (0f,0f,1f));
				}	
			}
			
			
			// Damage received
			okToAcceptDamage = false;
			
		}
		
		// At zero to low, block is destroyed
		if (hitCount < 1 && !runDestroyOnce) {
			
			// Prevent recursion error source when physics hits block multiple times
			runDestroyOnce = true;
			
			// Destroy self
			selfDestructSequence ();
			
		}
		
	}

	// Spawns a broken flyaway piece that disintegrates over time and destroys the block
	private void selfDestructSequence () {
		
		// Destroy sound before destruction
		gameLogic.SendMessage ("DestroySound");
		
		// Reset emission back to absence
		GetComponent<Renderer>().material.SetColor("_Emission",new Color (0f,0f,0f));
		
		// Create a destroyed block spin piece that flys off
		GameObject destroyedBlock = (Instantiate(destroyedBlockTemplate,transform.position,transform.rotation) as GameObject);
		
		// Add to object by calling a component
		destroyedBlock.AddComponent<DestroyedBlockScript> ();
			
		// Call the powerup chooser
		powerupModeChooser ();
			
		//Destroy us immediately
		Destroy(gameObject,0);
		
	}
	
	// Will instantiate a power up for the player
	// Chances are lower while in block breaker mode
	private void powerupModeChooser () {
		
		if (breakerMode) {
			
			// Rounding Random.value times outOf gives 0 to outOf; cases 1 to 5 drop a power-up, so
			// about 5 in 21 without breaker mode and 5 in 101 with it.
			outOf = 100;
			
		} else {
			
			outOf = 20;
		}
		
		// Round makes the end values 0 and outOf half as likely as the middle ones.
		int chooser = (int) System.Math.Round((Random.value * outOf));

		
		switch (chooser) {

			case 1:
			
				// Block Breaker
				GameObject power1 =  (Instantiate(GameObject.Find("Template-BreakerBall"),transform.position,transform.rotation) as GameObject); //power up block breaker
				power1.AddComponent<BreakerPowerupBehavior> ();	
			
				break;
			
			case 2:
			
				// Stretcher
				GameObject power2 =  (Instantiate(GameObject.Find("Template-StretcherBall"),transform.position,transform.rotation) as GameObject);
				power2.AddComponent<StretcherPowerupBehavior> ();	
			
				break;

			case 3:

				// Slower
				GameObject power3 =  (Instantiate(GameObject.Find("Template-SlowerBall"),transform.position,transform.rotation) as GameObject);
				power3.AddComponent<SlowBallPowerupBehavior> ();	
			
				break;
			
			case 4:
			
				// Faster
				GameObject power4 =  (Instantiate(GameObject.Find("Template-SpeedBall"),transform.position,transform.rotation) as GameObject);
				power4.AddComponent<SpeedBallPowerupBehavior> ();	

				break;
		
			case 5:

				// Ghost ball
				GameObject power5 =  (Instantiate(GameObject.Find("Template-GhostBall"),transform.position,transform.rotation) as GameObject);
				power5.AddComponent<GhostBallPowerupBehavior> ();	
		
				break;
				
			default:
			break;
		}

	}

	

	

	//Called by an outside object, lets this block accept damage
	void damageAcceptor () {
		

		// Arms a single hit; the next trigger entry consumes it.
		okToAcceptDamage = true;
	}
	
	
	void powerupModeAcceptor (int mode) {
		
		if (mode == 1) {
			
			//This is the block breaker mode
			breakerMode = true;
			
			//Time is set for 5 seconds beyond the game's current load
			laterTime = Time.timeSinceLevelLoad + 5f;
		}
	}
}
