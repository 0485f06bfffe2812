/*
 * Rotates its object by xR, yR and zR degrees every rendered frame.
 */
using UnityEngine;

public class BasicRotation : MonoBehaviour {

	public float xR;
	public float yR;
	public float zR;

	void Update () {

		transform.Rotate (xR,yR,zR);
	}

}
