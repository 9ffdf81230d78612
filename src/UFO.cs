/*
 * Runs a UFO that waits off screen, flies to a random active pod, then shoots it, drops an alien,
 * or abducts a human there before speeding away. Its shield is up while it travels and down while
 * it is over the pod, and a click hits only while the shield is down. It changes pod and human
 * state through GameControl's static arrays and through Human components that it gathers by tag.
 * The wait between runs shrinks over time.
 */
using UnityEngine;

public class UFO : MonoBehaviour {

	/// <summary>
	/// A static flag shared by all UFOs. It is set when an abduction starts and holds the UFO still
	/// with its beam on, and a hit on the UFO clears it.
	/// </summary>
	public static bool abductDelay;

	public GameObject blastA; 
	public GameObject blastB;
	public GameObject message;
	public GameObject shield;
	public GameObject shoot;
	public GameObject beam;
	
	public GameObject[] alien;
	
	public AudioClip startSound;
	public AudioClip dropSound;
	public AudioClip shootSound;
	public AudioClip abductSound;
	public AudioClip fizzleSound;
	
	public AudioClip lazerSound;
	public AudioClip notReadySound;
	
	GameControl gameScript;
	/// <summary>
	/// Filled by FindHumans in step with allHumans, so humanScript[i] always belongs to
	/// allHumans[i].
	/// </summary>
	Human[] humanScript = new Human[10];
	Transform myTransform;
	GameObject newGO;
	GameObject[] allHumans;
	

	int i;
	int dir;
	int targetPod;
	
	bool isActive;
	bool finished;
	bool shields;
	
	bool chosen;
	
	float timer;
	float speed;
	
	float ufoSpawnTime;

	void Start () {
	
		myTransform = transform;
		
		gameScript = GameObject.Find("GameCamera").GetComponent<GameControl>();
		
		
		ufoSpawnTime = 45;
		timer = ufoSpawnTime;
		
		
		
		// -Vector3.left points right, so dir 1 starts the UFO at x + 5; the first run flips dir,
		// so it enters from the side it waits on.
		if(Random.Range(0, 2) == 0){
		
			myTransform.position += -Vector3.left * 5;
			
			dir = 1;
			
		}else{
		
			myTransform.position += Vector3.left * 5;
			
			dir = -1;
		}
	
	}
	
	void Update () {
	
		shield.SetActive(shields);
		beam.SetActive(abductDelay);
	
		// Falls 0.025 per second from 45 to a floor of 15, which it reaches after 1200 seconds.
		ufoSpawnTime = Mathf.Clamp(ufoSpawnTime - Time.deltaTime * 0.025f, 15, 45);
	
		myTransform.eulerAngles = new Vector3(0.0f, 0.0f, Mathf.Sin(Time.time) * 1.5f);
	
		
		
		if(!isActive){
			
			
			
			if(timer > 0){
			
				// The countdown runs only on tutorial level 4 and pauses after game over.
				if(GameControl.tutorialLevel == 4 && !GameControl.gameOver){
					timer -= Time.deltaTime;
				}
				
			}else{
			
			
				if(Options.sound == 1){
					Camera.main.GetComponent<AudioSource>().PlayOneShot(startSound);
				}
			
				isActive = true;
				finished = false;
				dir = -dir;
				speed = 0;
				shoot.SetActive(false);
				chosen = false;
				// Rerolls until it picks an active pod, so at least one of pods 0 to 4 must be
				// active when this runs.
				while(!chosen){
					targetPod = Random.Range(0, 5);
					if(gameScript.pods[targetPod].activeSelf){
						chosen = true;
					}
				}
			}
			
			
		}else{
		
			if(!finished){
				
				// Lerping by deltaTime slows the UFO as it nears the pod's x; y and z stay fixed.
				myTransform.position = Vector3.Lerp(myTransform.position, new Vector3(gameScript.pods[targetPod].transform.position.x, myTransform.position.y, myTransform.position.z), Time.deltaTime);
				
				// The shield drops within 0.2 of the pod, so the UFO can be shot while it hovers
				// there.
				if(Mathf.Abs(myTransform.position.x - gameScript.pods[targetPod].transform.position.x) < 0.2f){
					shields = false;
				}else{
					shields = true;
				}
			
				if(Mathf.Abs(myTransform.position.x - gameScript.pods[targetPod].transform.position.x) < 0.05f){
					
					// There is a 1 in 5 chance to shoot. Otherwise it drops an alien on an unused
					// pod, or tries to abduct a human from a pod in use.
					if(Random.Range(0, 5) == 0){
					
						shoot.SetActive(true);
						
						if(Options.sound == 1){
							Camera.main.GetComponent<AudioSource>().PlayOneShot(shootSound);
						}
				
						// The shot marks the pod damaged and clears its ready, mined and used
						// flags; podUpdate 2 matches PodLight's damaged state.
						GameControl.podDamaged[targetPod] = 1;
						GameControl.podReady[targetPod] = 0;
						GameControl.podMined[targetPod] = 0;
						GameControl.podUsed[targetPod] = 0;
						
						GameControl.podUpdate[targetPod] = 2;
						
						FindHumans();
						
						for(i = 0; i < humanScript.Length; i ++){
							if(humanScript[i]){
								if(humanScript[i].thisPod == targetPod){
									// Each human at this pod in states 2 to 4 dies, and each one
									// costs a life.
									if(humanScript[i].state > 1 && humanScript[i].state < 5){															
										
										GameControl.livesLeft -= 1;
										Instantiate(blastA, allHumans[i].transform.position, Quaternion.identity);
										Destroy(allHumans[i]);
										
									}
								}
							}
						}
			
					}else if(GameControl.podUsed[targetPod] == 0){
					
						if(Options.sound == 1){
							Camera.main.GetComponent<AudioSource>().PlayOneShot(dropSound);
						}
						
						// The alien spawns at the pod's x, 0.1 nearer the camera on z, and records
						// which pod it belongs to.
						newGO = Instantiate(alien[Random.Range(0, alien.Length)], new Vector3(gameScript.pods[targetPod].transform.position.x, myTransform.position.y, myTransform.position.z - 0.1f), Quaternion.identity) as GameObject;
						newGO.GetComponent<Alien>().thisPod = targetPod;
						
					}else{
						
						FindHumans();
						
						for(i = 0; i < humanScript.Length; i ++){
							if(humanScript[i]){
								if(humanScript[i].thisPod == targetPod){
									if(humanScript[i].state > 1 && humanScript[i].state < 5){												
										
										// Only the first human found in states 2 to 4 is abducted,
										// because of the break below.
										humanScript[i].state = 6;
									
										GameControl.podUpdate[targetPod] = 1;
										abductDelay = true;
										
										if(Options.sound == 1){
											Camera.main.GetComponent<AudioSource>().PlayOneShot(abductSound);
										}
										break;
									}
								}
							}
						}
					}
					
					// finished is set whatever the outcome, so the UFO acts only once per run.
					finished = true;
				}
			}else{
			
				// While abductDelay is set, speed stays at 0, so the UFO hovers over the pod with
				// its shield down until it is hit.
				if(speed < 2.5f && !abductDelay){
					speed += Time.deltaTime;
				}
			
				// Speed rises 1 per second to about 2.5; the shield comes back above 0.5 and the
				// shot effect hides above 0.25.
				myTransform.Translate(-Vector3.left * Time.deltaTime * dir * speed);
				if(speed > 0.5f){
					shields = true;
				}
				if(speed > 0.25f){
					shoot.SetActive(false);
				}
			}

			// Passing x ±5 in its direction of travel ends the run and restarts the wait with the
			// current spawn time.
			if(dir == -1 && myTransform.position.x < -5 || dir == 1 && myTransform.position.x > 5){
			
				timer = ufoSpawnTime;
				isActive = false;
				
			}
		}
	}
	
	/// <summary>
	/// Has ten slots, so this relies on there being no more than ten Human-tagged objects.
	/// </summary>
	void FindHumans(){
		allHumans = null;
		allHumans = GameObject.FindGameObjectsWithTag("Human");
		
		for(i = 0; i < humanScript.Length; i ++){
			if(humanScript[i]){
				humanScript[i] = null;
			}
		}
		
		for(i = 0; i < allHumans.Length; i ++){
			humanScript[i] = allHumans[i].GetComponent<Human>();
		}
	}
	
	void OnMouseDown(){
		// Fire() runs before the shield test, so it is called on every click.
		if(GameControl.Fire() && !shields){
			
			if(Options.sound == 1){
				Camera.main.GetComponent<AudioSource>().PlayOneShot(lazerSound);
			}
			
			GameControl.chain += 1;
			// The chain rises before scoring: going from chain 1 to 2 adds 400 and shows "+400".
			GameControl.score += 200 * GameControl.chain;
			
			CreateMessage("+" + 200 * GameControl.chain, myTransform.position);
		
			Instantiate(blastB, myTransform.position, Quaternion.identity);
			
			// Clearing the delay lets the UFO leave, and humans caught in state 6 return to state
			// 0.
			abductDelay = false;
			finished = true;
			
			
			FindHumans();
			
			for(i = 0; i < humanScript.Length; i ++){
				if(humanScript[i]){
					if(humanScript[i].state == 6){
						
						humanScript[i].state = 0;
					}
				}
			}
			
		}else{
			// A click that misses or hits the shield resets the chain; a shield hit also sets
			// GameControl.cooling to 2.
			GameControl.chain = 1;
		
			if(shields){
			
				if(Options.sound == 1){
					Camera.main.GetComponent<AudioSource>().PlayOneShot(fizzleSound);
				}
				GameControl.cooling = 2;
				
			}else{
			
				if(Options.sound == 1){
					Camera.main.GetComponent<AudioSource>().PlayOneShot(notReadySound);
				}
			}
		}
	}
	
	void CreateMessage(string text, Vector3 position){
	
		newGO = Instantiate(message, position, Quaternion.identity) as GameObject;
		newGO.GetComponent<TextMesh>().text = text;
	
	}
}
