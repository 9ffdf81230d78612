/*
 * Makes a title screen UFO rock gently and drift side to side. It eases toward x = 3 or -3 and
 * turns back once it passes 2.3 on that side.
 */
using UnityEngine;

public class UFOTitle : MonoBehaviour {
	
	Transform myTransform;
	int dir;
	float speed;

	void Start () {
	
		myTransform = transform;
		
		if(Random.Range(0, 2) == 0){
		
			dir = 1;
		
		}else{
		
			dir = -1;
		
		}
	}
	
	void Update () {
	
		// The lerp rate rises 0.1 per second and caps just over 0.75 after about 7.5 seconds; it
		// drops to 0 at each turn, so each pass starts slowly.
		if(speed < 0.75f){
			speed += Time.deltaTime * 0.1f;
		}
		
		if(dir == 1){
		
			if(myTransform.position.x > 2.3f){
				dir = -1;
				speed = 0;
			}
		}else{
			if(myTransform.position.x < -2.3f){
				dir = 1;
				speed = 0;
			}
		}
	
		myTransform.eulerAngles = new Vector3(0.0f, 0.0f, Mathf.Sin(Time.time) * 1.5f);
		myTransform.position = Vector3.Lerp(myTransform.position, new Vector3(3.0f * dir, myTransform.position.y, myTransform.position.z), Time.deltaTime * speed);
	
	}
}
