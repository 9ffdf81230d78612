/*
 * Each frame shows the off object when Options.music is 0 and the on object otherwise.
 */
using UnityEngine;

public class MusicToggle : MonoBehaviour {

	public GameObject on;
	public GameObject off;

	void Update () {
		
		
		if(Options.music == 0){
		
			on.SetActive(false);
			off.SetActive(true);
		
		}else{
		
			on.SetActive(true);
			off.SetActive(false);
		
		}
	
	}
}
