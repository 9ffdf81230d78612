/*
 * Makes a star twinkle. It gets a random rotation and size at start, then every 1 to 10 seconds
 * its target alpha flips between 0 and 1, and its color's alpha slowly eases toward that target.
 */
using UnityEngine;

public class Star : MonoBehaviour {

	Transform myTransform;
	float isOn;
	float timer;

	public float alpha;
	float scale;

	Material mat;
	
	void Start () {
	
		myTransform = transform;
	
		timer = Random.Range(1.0f, 10.0f);
		
		// isOn starts at 0, so about half the stars begin fading in.
		if(Random.Range(0, 2) == 0){ 
			isOn = 1.0f; 
		}
		
		alpha = Random.Range(0.0f, 1.0f);
		scale = Random.Range(0.2f, 0.6f);
		mat = GetComponent<Renderer>().material;
		
		myTransform.Rotate(Vector3.forward * Random.Range(0.0f, 360.0f));
		myTransform.localScale = new Vector3(scale, scale, scale);
		
	}
	
	void Update () {
	
		if(timer > 0){
		
			timer -= Time.deltaTime;
		
		}else{
		
			if(isOn == 1){
				isOn = 0;
			}else{
				isOn = 1;
			}
			
			timer = Random.Range(1.0f, 10.0f);
		}
	
		// At 60 fps the factor is about 0.0033, so alpha closes roughly a third of a percent of
		// the gap each frame.
		alpha = Mathf.Lerp(alpha, isOn, Time.deltaTime * 0.2f);
		
		mat.SetColor("_Color", new Color(1.0f,1.0f,1.0f,alpha));
	}
}
