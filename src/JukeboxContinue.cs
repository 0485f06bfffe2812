/*
 * On load, finds the object named Jukebox and passes the inspector-set songNumber to its
 * JukeboxControl song selection.
 */
using UnityEngine;

public class JukeboxContinue : MonoBehaviour {

    public int songNumber;    
    private GameObject jukeBox;
    private JukeboxControl jbControl;

    void Awake () {
        
        
        jukeBox = GameObject.Find ("Jukebox");

        jbControl = jukeBox.GetComponent<JukeboxControl> ();
        
        jbControl.RemoteSongSelection (songNumber);
    }
}
