/*
 * Each frame sets the volume to half of Options.music, so 1 gives 0.5.
 */
using UnityEngine;

public class Music : MonoBehaviour {
	
	void Update () {

		GetComponent<AudioSource>().volume = Options.music * 0.5f;
	
	}
}
