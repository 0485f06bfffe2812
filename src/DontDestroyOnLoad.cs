using UnityEngine;

// Makes a gameobject persistent across scenes

public class DontDestroyOnLoad : MonoBehaviour {
	
	/// <summary>
	/// Keeps this object alive across scene loads only while the flag is set in the inspector.
	/// </summary>
	public bool doNotDestroyOnLoad = true;
	
	void Awake () {
		if (doNotDestroyOnLoad) {
			DontDestroyOnLoad(transform.gameObject);
		}
	}
}
