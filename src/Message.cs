/*
 * Floats a text popup upward at one unit per second with a slight random tilt, fading its alpha by
 * 0.5 per second so that it is destroyed after about two seconds.
 */
using UnityEngine;

public class Message : MonoBehaviour {
	Transform myTransform;
	float alpha;
	float scale;
	
	// Use this for initialization
	void Start () {
		scale = 1f;
		alpha = 1f;
		myTransform = transform;
		myTransform.Rotate(Vector3.forward * Random.Range(-2f, 2f));
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(alpha > 0f){
			alpha -= Time.deltaTime * 0.5f;
		} else {
			Destroy(gameObject);
		}
		
		scale += Time.deltaTime * 0.001f;
		myTransform.Translate(Vector3.up * Time.deltaTime);
		// localScale is multiplied by scale every frame, so the slow growth compounds.
		myTransform.localScale = myTransform.localScale * scale;
		myTransform.GetComponent<Renderer>().material.SetColor("_Color", new Color(1f, 1f, 1f, alpha));
	}
}
