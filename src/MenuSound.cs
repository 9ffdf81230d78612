/*
 * Starts the menu by removing the game music object and playing the menu sound; it keeps the clip
 * in a static field so PlayClick can replay it through the main camera from any script when sound
 * is on.
 */
using UnityEngine;

public class MenuSound : MonoBehaviour {
	public static AudioClip clickSound;
	public AudioClip menuSound;
	public AudioClip upgradeSound;
	
	void Start(){
		Destroy(GameObject.Find("_MusicGame"));

		clickSound = menuSound;
		if(Options.sound == 1){
			GetComponent<AudioSource>().PlayOneShot(menuSound);
		}
	}
	
	public static void PlayClick(){
		if(Options.sound == 1){
			Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		}
	}
}
