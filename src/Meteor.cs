/*
 * Runs a meteor that sits idle at its start position for a random 60 to 120 seconds, then plays a
 * start sound, shakes the camera and flies right and down across the screen. Once its x reaches 6
 * it returns to the start with a new timer and speeds, plays an end sound and shakes the camera
 * again. Clicking it calls GameControl.Fire(); on success it spawns a blast, raises the chain and
 * adds 250 times the chain to the score.
 */
using UnityEngine;

public class Meteor : MonoBehaviour{
		
	public GameObject blast;
	public GameObject message;

	public AudioClip meteorStartSound;
	public AudioClip meteorEndSound;

	public AudioClip lazerSound;
	public AudioClip notReadySound;
	
	Transform myTransform;
	GameObject newGO;
	
	float timeUntilActive;
	float xSpeed;
	float ySpeed;
	Vector3 startPos;
	
	bool played;

	GameControl mainScript;

	void Start(){
			
		myTransform = transform;
		startPos = myTransform.position;
	
		// The same ranges are drawn again each time the meteor resets, so every pass has its own
		// delay and path.
		timeUntilActive = Random.Range(60.0f, 120.0f);
		xSpeed = Random.Range(1.8f, 2.2f);
		// The negative y speed makes it fall while xSpeed carries it right.
		ySpeed = Random.Range(-1.2f, -0.8f);
		
		mainScript = Camera.main.GetComponent<GameControl>();
	}
	
	void Update(){
	
		if(timeUntilActive > 0){
				
			timeUntilActive -= Time.deltaTime;
					
		}else{
		
			// played limits the start sound and the long, gentle shake to once per pass and is
			// cleared on reset.
			if(!played){
				if(Options.sound == 1){
					Camera.main.GetComponent<AudioSource>().PlayOneShot(meteorStartSound);
				}
				played = true;
				
				StartCoroutine(mainScript.Shake(5.0f, 0.02f));
			}
			
			if(myTransform.position.x < 6){
		
				myTransform.Translate(new Vector3(xSpeed, ySpeed, 0.0f) * Time.deltaTime);
			
			}else{
			
				// x of 6 is the exit line; resetting here sends the meteor back to idle at
				// startPos.
				timeUntilActive = Random.Range(60.0f, 120.0f);
				xSpeed = Random.Range(1.8f, 2.2f);
				ySpeed = Random.Range(-1.2f, -0.8f);
				
				myTransform.position = startPos;
				played = false;
				
				
				StartCoroutine(mainScript.Shake(3.0f, 0.1f));
			
				if(Options.sound == 1){
					Camera.main.GetComponent<AudioSource>().PlayOneShot(meteorEndSound);
				}
			}
		
		}
	
	}


	void OnMouseDown(){
		// Clicks count even while the meteor waits at its start position.
		if(GameControl.Fire()){
			
			if(Options.sound == 1){
				Camera.main.GetComponent<AudioSource>().PlayOneShot(lazerSound);
			}
			
			
			Instantiate(blast, myTransform.position, Quaternion.identity);
			// The chain rises before scoring, so going from chain 1 to 2 adds 500 and shows
			// "+500".
			GameControl.chain += 1;
			GameControl.score += 250 * GameControl.chain;
			
			CreateMessage("+" + 250 * GameControl.chain, myTransform.position);
			
		}else{
		
			if(Options.sound == 1){
				Camera.main.GetComponent<AudioSource>().PlayOneShot(notReadySound);
			}
		}
	}

	void CreateMessage(string text, Vector3 position){
	
		newGO = Instantiate(message, position, Quaternion.identity) as GameObject;
		newGO.GetComponent<TextMesh>().text = text;
	
	}
	
}
