using UnityEngine;

public class BubbleScale : MonoBehaviour {
	
	Transform myTransform;
	
	float ang, scale;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
		// The base comes from x only. z stays at it while x and y wobble 0.05 around it.
		scale = myTransform.localScale.x;
		// A random start phase keeps bubbles out of sync. Sin reads it as radians.
		ang = Random.Range(0, 360);

	}
	
	// Update is called once per frame
	void Update () {
		myTransform.localScale = new Vector3(scale+Mathf.Sin(ang)*0.05f, scale+Mathf.Cos(ang)*0.05f, scale);
		ang += Time.deltaTime*5;
	}
}
