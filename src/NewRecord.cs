/*
 * Pops the object to 1.2 times its scale at start, then eases it back to its original scale each
 * frame.
 */
using UnityEngine;

public class NewRecord : MonoBehaviour {

	Transform myTransform;
	Vector3 scale;

	void Start () {
	
		myTransform = transform;
		scale = myTransform.localScale;
		myTransform.localScale = scale * 1.2f;
	}
	
	// Update is called once per frame
	void Update () {
	
		myTransform.localScale = Vector3.Lerp(myTransform.localScale, scale, Time.deltaTime);
	
	}
}
