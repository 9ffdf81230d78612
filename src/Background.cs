/*
 * When GameControl.Fire succeeds, a background click resets the hit chain to 1 and plays the miss
 * sound.
 */
using UnityEngine;

public class Background : MonoBehaviour {
	
	public AudioClip missSound;

	
	void OnMouseDown () {
		if (GameControl.Fire()) {
			GameControl.chain = 1;
			if (Options.sound==1) {
				Camera.main.GetComponent<AudioSource>().PlayOneShot(missSound);
			}
		}
	}

}
