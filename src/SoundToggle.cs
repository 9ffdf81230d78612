/*
 * Each frame shows the off object when Options.sound is 0 and the on object otherwise.
 */
using UnityEngine;

public class SoundToggle : MonoBehaviour {

	public GameObject on;
	public GameObject off;

	void Update () {
	
		if(Options.sound == 0){
		
			on.SetActive(false);
			off.SetActive(true);
		
		}else{
		
			on.SetActive(true);
			off.SetActive(false);
		
		}
	
	}
}
