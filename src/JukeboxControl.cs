/*
 * Plays songs[songSelection] on the AudioSource and restarts playback only when the selection
 * changes while pausedEarlier is false.
 */
using UnityEngine;

public class JukeboxControl : MonoBehaviour {

	public AudioClip[] songs;
	public bool pausedEarlier;
	private int songSelection;
	public float volume = 0.25f;
	public float blendSeconds = 5.0f;
	/// <summary>
	/// -1 matches no index, so the first unpaused Update plays songs[0], since songSelection starts
	/// at 0.
	/// </summary>
	private int currentSong = -1;

	void Awake ()
	{
		gameObject.GetComponent<AudioSource>().volume = volume;
	}
	
	// Update is called once per frame
	void Update () {
		if (!pausedEarlier)
		{
			if (currentSong != songSelection)
			{
			GetComponent<AudioSource>().clip = songs[songSelection];
			GetComponent<AudioSource>().Play();
			currentSong = songSelection;
			}
		}
	}

	public void RemoteSongSelection(int playThis)
	{
		songSelection = playThis;
	}
}
