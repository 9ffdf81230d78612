/*
 * Shows one of three pod indicator objects, or none at all; Start uses state 1, which hides all of
 * them.
 */
using UnityEngine;

public class PodLight : MonoBehaviour {
	
	public int thisNum;

	public GameObject damaged;
	public GameObject working;
	public GameObject done;

	void Start () {
	
		UpdateLight(1);
	
	}
	
	public void UpdateLight (int state) {
	
		// 2 shows damaged, 3 shows done, 4 shows working, and any other value leaves the objects
		// as they are.
		switch(state){
		
			case 1: 
			damaged.SetActive(false);
			done.SetActive(false);
			working.SetActive(false);			
			break;
			
			case 2:			
			damaged.SetActive(true);
			done.SetActive(false);
			working.SetActive(false);
			break;
			
			//Done
			case 3: 
			damaged.SetActive(false);
			done.SetActive(true);
			working.SetActive(false);
			break;		
			
			case 4:
			damaged.SetActive(false);
			done.SetActive(false);
			working.SetActive(true);
			break;
		}
	
	}
}
