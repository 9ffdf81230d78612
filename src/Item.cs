/*
 * Scores and removes a rising item: once it climbs past a height it shows a floating score
 * message, adds score times chain to the game total and destroys itself; clicking it instead
 * spawns its action and blast effects, removes it at once and zeroes its pod slot.
 */
using UnityEngine;

public class Item : MonoBehaviour {
	
	[HideInInspector]
	public int thisPod;
	public GameObject action;
	public GameObject message;
	public GameObject blast;
	public int score;
	public AudioClip actionSound;
	
	private Transform myTransform;
	private GameObject newGO;
	
	// Use this for initialization
	void Start () {
		myTransform=transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(myTransform.position.y>9){
			//Send score message
			CreateMessage("+"+score*GameControl.chain,new Vector3(myTransform.position.x,4f,myTransform.position.z));
			GameControl.score+=score*GameControl.chain;
			//Destroy self
			Destroy(gameObject);
		}
	}
	
	void OnMouseDown(){
		if(action){
			if(Options.sound==1){
				Camera.main.GetComponent<AudioSource>().PlayOneShot(actionSound);
			}
			newGO=Instantiate(action,myTransform.position,Quaternion.identity) as GameObject;
			newGO.GetComponentInChildren<Alien>().state=3;
			Instantiate(blast,myTransform.position,Quaternion.identity);
			DestroyImmediate(gameObject);
			GameControl.podMined[thisPod]=0;
		}
	}
	
	void CreateMessage(string text,Vector3 position){
		// newGO is shared with OnMouseDown and holds only the latest spawned object.
		newGO=Instantiate(message,position,Quaternion.identity) as GameObject;
		newGO.GetComponent<TextMesh>().text=text;
	}
}
