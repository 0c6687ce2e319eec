/*
 * Plays the button sound through the shared MySoundManager instance when PaussedButtonSound is
 * called.
 */
using UnityEngine;


public class ButtonSoundScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    public void PaussedButtonSound()
    {
        // MySoundManager._Instance must already be set, or this call throws.
        MySoundManager._Instance.PlayButtonSound();
    }
}
