/*
 * Keeps the first instance alive across scene loads; any later copy destroys its own GameObject in
 * Awake.
 */
using UnityEngine;

public class MyUnitySingleton : MonoBehaviour {

	static MyUnitySingleton instance = null;
	
	void Awake() {
		
		if(instance != null && instance != this) {
		
			Destroy(this.gameObject);
			return;
		}
		
		instance = this;
		DontDestroyOnLoad(this.gameObject);
	}
	
	public static MyUnitySingleton Instance{
	
		get{ return instance; }
	}
}
