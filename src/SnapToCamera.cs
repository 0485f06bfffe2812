/*
 * Each frame, moves the object onto Main Camera's position, looking the camera up again by name
 * while the reference is null.
 */
using UnityEngine;

public class SnapToCamera : MonoBehaviour {

	GameObject Cameralock;
	
	// Update is called once per frame
	void Update () {

		if ( Cameralock != null )
		{
		if ( transform.position != Cameralock.transform.position)
		{
			transform.position = Cameralock.transform.position;
			print ("changed lock");
		}
		}
		else
		{
			Cameralock = GameObject.Find("Main Camera");
			print ("camera null, found again");
		}
	}
}
