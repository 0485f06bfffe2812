using UnityEngine;

/// <summary>
/// Moves a block up and down between two y limits at a fixed step per physics tick.
/// </summary>
public class BlockUpDown : MonoBehaviour {

	// BasicBlockMovement
	// up and down
	
	public float flyDirection = 1;
	public float flySpeed = 0.03f;
	public float upLimit = 5;
	public float downLimit = -5;


	void Start () {

	}


	void FixedUpdate () {

		//start values are set in the inspector through object properties

		transform.Translate (0, flySpeed * flyDirection, 0);

		if (transform.position.y > upLimit) 
		{
			// Clamps to the limit before reversing so the block never drifts past it by one step.
			transform.position = new Vector3(transform.position.x, upLimit, transform.position.z);
			flyDirection = -1;
		}

		if (transform.position.y < downLimit) 
		{
			transform.position = new Vector3(transform.position.x, downLimit, transform.position.z);
			flyDirection = 1;
		}
	}
}
