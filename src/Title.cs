/*
 * Plays the menu sound once when GameControl flags it, clears the flag, then calls Data.Load.
 */
using UnityEngine;

public class Title : MonoBehaviour {

	public AudioClip menuSound;

	void Start () {
	
		if(GameControl.playMenuSound){
		
			if(Options.sound == 1){
				GetComponent<AudioSource>().PlayOneShot(menuSound);
			}
		
			GameControl.playMenuSound = false;
		
		}
	
		Data.Load();
	
	}
}
