using UnityEngine;

public class LazerCool : MonoBehaviour {

	private Transform myTransform;
	
	// Use this for initialization
	void Start () {
		myTransform=transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameControl.cooling>0){
			GetComponent<Renderer>().enabled=true;
			// Bar x shifts by 1.2 per unit of cooling; cooling 0.5 gives x -0.6.
			myTransform.position=new Vector3(-1.2f+GameControl.cooling*1.2f,myTransform.position.y,myTransform.position.z);
		}else{
			GetComponent<Renderer>().enabled=false;
		}
	}
}
