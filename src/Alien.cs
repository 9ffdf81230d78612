/*
 * Runs an enemy through a per-frame state machine. State 0 descends to GameControl.podHeight,
 * state 1 pauses, state 2 patrols between x = -2 and 2, and state 3 stays put. In states 2 and 3
 * it collects "Human"-tagged objects every 0.25 seconds and destroys any that are in range. Each
 * such catch costs a life and frees that human's pod in GameControl. A click on the alien goes
 * through GameControl.Fire and either scores or plays the not-ready sound.
 */
using UnityEngine;

public class Alien : MonoBehaviour {
	
	[HideInInspector]
	public int state;
	[HideInInspector]
	public int thisPod;
	public GameObject blast;
	public AudioClip arrivedSound;
	public AudioClip gobbleSound;
	public AudioClip notReadySound;
	public AudioClip lazerSound;
	
	Transform myTransform;
	GameObject[] allHumans;
	/// <summary>
	/// FindHumans fills this so that each index holds the Human component of allHumans at the same
	/// index.
	/// </summary>
	Human[] humanScript = new Human[10];
	int i;
	int dir;
	float speed;
	float pause;
	float yForce;
	float delay;
	LoopFrames animScript;
	
	void Start () {
		myTransform = transform;
		animScript = GetComponent<LoopFrames>();
	}
	
	void Update () {
	
		switch (state) {
			
			// Creating on sky
			case 0:
				animScript.animPlaying = 0;
				if (myTransform.position.y > GameControl.podHeight) {
					// yForce grows more negative every frame, so the fall speeds up: after one
					// 0.02 s frame yForce is -0.001.
					yForce -= Time.deltaTime*0.05F;
					myTransform.Translate(Vector3.up*yForce);
				} 
				else {
					yForce = 0;
					pause = 1;
					state = 1;
					// The last step can overshoot, so y is snapped to exactly podHeight.
					myTransform.position = new Vector3(myTransform.position.x, GameControl.podHeight, myTransform.position.z);
					//play sound
					if (Options.sound==1) {
						Camera.main.GetComponent<AudioSource>().PlayOneShot(arrivedSound);
					}
				}
			break;
			
			// Waiting to go left or right
			case 1:
			animScript.animPlaying = 1;
				if (pause > 0) {
					pause -= Time.deltaTime;
				} 
				else {
					state = 2;
					speed = 0;
					// At either edge the direction is forced inward; between the edges
					// Random.Range(0, 2) returns 0 or 1, giving an even coin flip.
					if (myTransform.position.x >= 2) {
						dir = -1;
					} else if (myTransform.position.x <= -2) {
						dir = 1;
					} else {
						if (Random.Range(0, 2) == 0) {
							dir = 1;
						} 
						else {
							dir = -1;
						}
					}
				}
			break;
			
			// Going left or right
			case 2:
				animScript.animPlaying = 1;
				// increase speed
				if (speed < 0.25f) {
					// Speed ramps up by deltaTime until it reaches 0.25, and it may slightly
					// exceed that value.
					speed += Time.deltaTime;
				}
				
				// move
				myTransform.Translate(-Vector3.left*Time.deltaTime*dir*speed);
				
				
				// turn condition
				if ((myTransform.position.x >= 2 && dir == 1) || (myTransform.position.x <= -2 && dir == -1)) {
					pause = 1.0f;
					state = 1;
				}
				
				//check for humans getting close (find them every 0.25secs)
				if (delay < 0.25f) {
					delay += Time.deltaTime;
				}
				else {
					delay = 0;
					FindHumans();
					for (i = 0; i < allHumans.Length; i++) {
						// Catch radius is 0.3 while patrolling and 0.7 in state 3.
						if (Vector3.Distance(allHumans[i].transform.position, myTransform.position) < 0.3f) { 
							if (Options.sound==1) {
								Camera.main.GetComponent<AudioSource>().PlayOneShot(gobbleSound);
							}
							Instantiate(blast,myTransform.position,Quaternion.identity);
							pause = 2;
							state = 1;
							GameControl.livesLeft --;
							// humanScript[i] belongs to allHumans[i] because FindHumans fills both
							// arrays in the same order.
							GameControl.podUsed[humanScript[i].thisPod] = 0;
							GameControl.podUpdate[humanScript[i].thisPod] = 1;
							Destroy(allHumans[i]);
						}
					}
				}
				
				break;
				
				
				// Going down
				case 3:
					//check for humans close (find them every 0.25secs)
					if (delay < 0.25f) {
						delay += Time.deltaTime;
					}
					else {
						delay = 0;
						FindHumans();
						for (i = 0; i < allHumans.Length; i++) {
							if (Vector3.Distance(allHumans[i].transform.position, myTransform.position) < 0.7f) { 
								if (Options.sound==1) {
									Camera.main.GetComponent<AudioSource>().PlayOneShot(gobbleSound);
								}
								Instantiate(blast,myTransform.position,Quaternion.identity);
								GameControl.livesLeft --;
								GameControl.podUsed[humanScript[i].thisPod] = 0;
								GameControl.podUpdate[humanScript[i].thisPod] = 1;
								Destroy(allHumans[i]);
							}
						}
				}
		break;
		}
	}
	
	void FindHumans () {
		allHumans = null;
		allHumans = GameObject.FindGameObjectsWithTag("Human");
		// Old references are cleared first so that no slot beyond the current humans stays filled.
		for (i = 0; i < humanScript.Length; i++) {
			if (humanScript[i]) {
				humanScript[i] = null;
			}
		}
		for (i = 0; i < allHumans.Length; i++) {
			humanScript[i] = allHumans[i].GetComponent<Human>();
		}
	}
	
	void OnMouseDown () {
		if (GameControl.Fire()) {
			if (Options.sound==1) {
				Camera.main.GetComponent<AudioSource>().PlayOneShot(lazerSound);
			}
			// The chain is bumped before scoring, so a chain of 2 becomes 3 and adds 300.
			GameControl.chain ++;
			GameControl.score += 100*GameControl.chain;
			Instantiate(blast,myTransform.position,Quaternion.identity);
			Destroy(gameObject);
		} else if (Options.sound==1) {
			Camera.main.GetComponent<AudioSource>().PlayOneShot(notReadySound);
		}
	}

}
