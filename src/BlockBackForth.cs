using UnityEngine;

/// <summary>
/// Moves a block left and right between two x limits at a fixed step per physics tick.
/// </summary>
public class BlockBackForth : MonoBehaviour {

	// BasicBlockMovement
	// left and right
	
	public float flyDirection = 1;
	public float flySpeed = 0.03f;
	public float rightLimit = 5;
	public float leftLimit = -5;


	void Start () {

	}


	void FixedUpdate () {

		//start values are set in the inspector through object properties

		transform.Translate (flySpeed * flyDirection, 0,0);

		if (transform.position.x > rightLimit) 
		{
			// Clamps to the limit before reversing so the block never drifts past it by one step.
			transform.position = new Vector3(rightLimit, transform.position.y, transform.position.z);
			flyDirection = -1;
		}

		if (transform.position.x < leftLimit) 
		{
			transform.position = new Vector3(leftLimit, transform.position.y, transform.position.z);
			flyDirection = 1;
		}
	}
}
