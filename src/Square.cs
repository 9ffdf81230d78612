/*
 * Turns named squares into menu buttons: most slide up into place, and a click acts by the
 * object's name.
 */
using UnityEngine;

public class Square : MonoBehaviour {
	public AudioClip menuSound;	
	Transform	myTransform;
	// Use this for initialization
	void Start () {
		myTransform =transform;
		}
	
	// Update is called once per frame
	void Update () {
		if (gameObject.name=="SquareOK")
			return;
		// Moves up 2 units per second until local y reaches -3.2.
		if (myTransform.localPosition.y<-3.2f)
				myTransform.Translate(Vector3.up*Time.deltaTime*2);
	}

void OnMouseDown()
	{
			switch(gameObject.name) 
				{
						case "Square01Exit":
							GameControl.playMenuSound=true;
							Application.LoadLevel("Title");
							break;
						
						case "Square02Replay":
							Application.LoadLevel("Main");
							break;
						
						// Closes the tutorial panel holding this square and marks tutorial level
						// 4.
						case "SquareOK":
							GameControl.tutorialLevel=4;
							myTransform.parent.gameObject.SetActive(false);
		        			if (Options.sound==1)
								Camera.main.GetComponent<AudioSource>().PlayOneShot(menuSound);
							break;
						}
}};
