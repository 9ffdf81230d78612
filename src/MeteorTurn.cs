using UnityEngine;

public class MeteorTurn : MonoBehaviour {

	Transform	myTransform;
	
	// Use this for initialization
	void Start () {
		myTransform =transform;
		}
	
	// Update is called once per frame
	void Update () {
		// Spins 20 degrees per second about negative z, regardless of frame rate.
		myTransform.Rotate(-Vector3.forward*Time.deltaTime*20);
	}
}
