/*
 * Drives one human as a state machine stepped in Update: falling (0), chute descent (1), dazed
 * (2), working (3), ready (4), jetpack escape (5) and abducted (6). A click that passes
 * GameControl.Fire opens the chute while the human falls, or launches the jetpack when it is
 * ready, scoring with the shared chain. Work results and pod lights go into GameControl's static
 * pod arrays, and Kill frees the pod and costs a life.
 */
using UnityEngine;

public class Human : MonoBehaviour {
	[HideInInspector]
	public int state;
	[HideInInspector]
	public int thisPod;
	public enum Type {Engineer,
		Worker,
		Mechanic,
		Scientist}
	public Type type;
	public float multiplier;
	public GameObject blast;
	public GameObject jetPack;
	public GameObject chute;
	public GameObject dazedQuad;
	public GameObject message;
	public AudioClip startWorkSound;
	public AudioClip foundItemSound;
	public AudioClip openChuteSound;
	public AudioClip completedSound;
	public AudioClip dazedSound;
	public AudioClip jobDoneSound;
	public AudioClip impactSound;
	public AudioClip jetpackSound;
	public AudioClip notReadySound;
	public AudioClip lazerNotReadySound;
	Transform myTransform;
	Transform UFOobject;
	GameObject newGO;
	float yForce;
	float dazed;
	float workTime;
	bool onTime;
	
	LoopFrames animScript;
	
	// called at Creation
	void Start () {
		myTransform = transform;
		UFOobject = GameObject.Find("UFO").transform;
		jetPack.SetActive(false);
		chute.SetActive(false);
		dazedQuad.SetActive(false);
		animScript = GetComponent<LoopFrames>();
	}
	
	// called every frame
	void Update () {
		switch(state){
			case 0:
			// Crashing
			jetPack.SetActive(false);
			animScript.animPlaying = 0;
			// yForce is a per-frame step that grows more negative every frame, so the fall speeds
			// up until the human is level with the pod.
			if(myTransform.position.y > GameControl.podHeight + 0.1f){
				yForce -= Time.deltaTime * 0.05f;
				myTransform.Translate(Vector3.up * yForce);
			} else {
				yForce = 0f;
				dazed = 3f;
				state = 2;
				myTransform.position = new Vector3(myTransform.position.x, GameControl.podHeight + 0.1f, myTransform.position.z);
				if(Options.sound == 1){
					Camera.main.GetComponent<AudioSource>().PlayOneShot(dazedSound);
				}
				switch (Random.Range(0, 2)){
					case 0:
					CreateMessage("!!!", myTransform.position);
					break;
					case 1:
					CreateMessage("!!", myTransform.position);
					break;
				}
			}
			break;
			
			case 1:
			// Descending
			animScript.animPlaying = 1;
			if(myTransform.position.y > GameControl.podHeight + 0.1f){
				yForce -= Time.deltaTime * Data.chute;
				myTransform.Translate(Vector3.up * yForce);
			} else {
				yForce = 0f;
				// Work lasts Data.work × multiplier seconds, plus one if the chute opened early or
				// late: 4 × 1.5 gives 6 s, or 7 s if mistimed.
				workTime = Data.work * multiplier;
				if(!onTime){
					workTime++;
				}
				state = 3;
				if(Options.sound == 1){
					Camera.main.GetComponent<AudioSource>().PlayOneShot(startWorkSound);
				}
				GameControl.podUpdate[thisPod] = 4;
				myTransform.position = new Vector3(myTransform.position.x, GameControl.podHeight + 0.1f, myTransform.position.z);
			}
			break;
			
			case 2:
			// Dazed
			animScript.animPlaying = 1;
			chute.SetActive(false);
			dazedQuad.SetActive(true);
			if(dazed > 0){
				dazed -= Time.deltaTime;
			} else {
				// This state is only reached from a fall with no chute opened, so onTime is still
				// false and both extra seconds apply: 4 × 1.5 gives 8 s.
				workTime = Data.work * multiplier;
				workTime++;
				if(!onTime){
					workTime++;
				}
				state = 3;
				if(Options.sound == 1){
					Camera.main.GetComponent<AudioSource>().PlayOneShot(startWorkSound);
				}
				dazedQuad.SetActive(false);
				GameControl.podUpdate[thisPod] = 4;
			}
			break;
			
			case 3:
			// Working
			animScript.animPlaying = 2;
			chute.SetActive(false);
			// A damaged pod drives off anyone but a Mechanic, who leaves by jetpack without
			// finishing the job.
			if(GameControl.podDamaged[thisPod] == 1 && type != Type.Mechanic){
				state = 5;
				GameControl.podUpdate[thisPod] = 2;
				jetPack.SetActive(true);
				if(Options.sound == 1){
					Camera.main.GetComponent<AudioSource>().PlayOneShot(jetpackSound);
				}
				break;
			}
			if(workTime > 0){
				workTime -= Time.deltaTime;
			} else {
				if(Options.sound == 1){
					Camera.main.GetComponent<AudioSource>().PlayOneShot(jobDoneSound);
				}
				
				// An Engineer readies the pod. A Worker clears ready and, one time in three, mines
				// the pod and asks GameControl to spawn an item there. A Mechanic repairs the pod.
				// A Scientist clears mined and ready, then carries off that pod's items with their
				// colliders off.
				switch (type){
					case Type.Engineer:
					GameControl.podReady[thisPod] = 1;
					break;
					
					case Type.Worker:
					GameControl.podReady[thisPod] = 0;
					if(Random.Range(0, 3) == 0){
						GameControl.podMined[thisPod] = 1;
						GameControl.spawnItem = thisPod;
						if(Options.sound == 1){
							Camera.main.GetComponent<AudioSource>().PlayOneShot(foundItemSound);
						}
					}
					break;
					
					case Type.Mechanic:
					GameControl.podDamaged[thisPod] = 0;
					break;
					
					case Type.Scientist:
					GameControl.podMined[thisPod] = 0;
					GameControl.podReady[thisPod] = 0;
					foreach (GameObject itemObject in GameObject.FindGameObjectsWithTag("Item")){
						if(itemObject.GetComponent<Item>().thisPod == thisPod){
							itemObject.transform.parent = myTransform;
							itemObject.GetComponent<Collider>().enabled = false;
						}
					}
					break;
				}
				
				state = 4;
				GameControl.podUpdate[thisPod] = 3;
				switch (Random.Range(0, 2)){
					case 0:
					CreateMessage("READY!", myTransform.position + Vector3.up * 0.5f);
					break;
					case 1:
					CreateMessage("DONE!", myTransform.position + Vector3.up * 0.5f);
					break;
				}
			}
			break;
			
			case 4:
			// Ready
			animScript.animPlaying = 3;
			// Frame 1 of the ready animation lifts the human by 0.2 so it bobs, and z is pinned to
			// -0.05.
			if(animScript.frame == 1){
				myTransform.position = new Vector3(myTransform.position.x, GameControl.podHeight + 0.2f, -0.05f);
			} else {
				myTransform.position = new Vector3(myTransform.position.x, GameControl.podHeight, -0.05f);
			}
			break;
			
			case 5:
			// Jetpacking
			animScript.animPlaying = 1;
			if(Vector3.Distance(myTransform.position, UFOobject.position) < 0.5f){
				Kill(true);
			}
			if(myTransform.position.y < 10f){
				yForce += Time.deltaTime * Data.packs;
				myTransform.Translate(Vector3.up * yForce);
			} else {
				switch (Random.Range(0, 2)){
					case 0:
					CreateMessage("YAY!", new Vector3(myTransform.position.x, 4f, myTransform.position.z));
					break;
					case 1:
					CreateMessage("WOOOH!", new Vector3(myTransform.position.x, 4f, myTransform.position.z));
					break;
				}
				
				// Escaping past y 10 scores 200 × chain, so with a chain of 3 it gives 600.
				GameControl.score += 200 * GameControl.chain;
				CreateMessage("+" + 200 * GameControl.chain, new Vector3(myTransform.position.x, 3.5f, myTransform.position.z));
				 
				if(Options.sound == 1){
					Camera.main.GetComponent<AudioSource>().PlayOneShot(completedSound);
				}
				Destroy(gameObject);
			}
			break;
			
			case 6:
			// Abducted
			animScript.animPlaying = 0;
			// The human rises until y 1.3, then follows the UFO's x and z. When UFO.abductDelay is
			// raised, the first held human to see it is killed, freeing its pod and costing a
			// life, and the flag is cleared.
			if(myTransform.position.y < 1.3f){
				yForce += Time.deltaTime * 0.25f;
				myTransform.Translate(Vector3.up * yForce);
			} else {
				myTransform.position = new Vector3(UFOobject.position.x, myTransform.position.y, UFOobject.position.z);
				if(UFO.abductDelay){
					Kill(false);
					UFO.abductDelay = false;
				}
			}
			if(myTransform.position.x < -3f || myTransform.position.x > 3f){
				Destroy(gameObject);
			}
			break;
		}
	}
	
	/// <summary>
	/// Both forms free the pod and take a life; only splat plays the impact, spawns the blast and
	/// destroys the object.
	/// </summary>
	void Kill(bool splat = false){
		if(splat){
			if(Options.sound == 1){
				Camera.main.GetComponent<AudioSource>().PlayOneShot(impactSound);
			}
			Instantiate(blast, myTransform.position, Quaternion.identity);
			Destroy(gameObject);
		}
		GameControl.podUsed[thisPod] = 0;
		GameControl.livesLeft--;
	}
	
	void OnMouseDown(){
		// Fire uses up the cooldown before the state is checked, so a click on a human in any
		// other state still spends the shot and resets the chain.
		if(GameControl.Fire()){
			switch (state){
				case 0:
				//Open Chute
				if(myTransform.position.y > Data.safe + 0.5f){
					CreateMessage("EARLY!", myTransform.position + Vector3.up * 0.5f);
					onTime = false;
				}else if(myTransform.position.y < -(Data.safe - 0.5f)){
					CreateMessage("LATE!", myTransform.position + Vector3.up * 0.5f);
					onTime = false;
				} else {
					switch (Random.Range(0, 3)){
						case 0:
						CreateMessage("AWESOME!", myTransform.position + Vector3.up * 0.5f);
						break;
						case 1:
						CreateMessage("GREAT!", myTransform.position + Vector3.up * 0.5f);
						break;
						case 2:
						CreateMessage("GOOD!", myTransform.position + Vector3.up * 0.5f);
						break;
					}
					onTime = true;
				}
				
				state = 1;
				yForce *= 0.25f;
				// The chain rises before scoring, so the first catch after a reset pays 200 × 2 =
				// 400 on time or 50 × 2 = 100 otherwise.
				GameControl.chain ++;
				chute.SetActive(true);
				
				if(onTime){
					GameControl.score += 200 * GameControl.chain;
					CreateMessage("+" + 200 * GameControl.chain, myTransform.position);
				} else {
					GameControl.score += 50 * GameControl.chain;
					CreateMessage("+" + 50 * GameControl.chain, myTransform.position);
				}
				
				if(Options.sound == 1){
					Camera.main.GetComponent<AudioSource>().PlayOneShot(openChuteSound);
				}
				break;
				
				case 4:
				//Jetpack
				GameControl.podUsed[thisPod] = 0;
				GameControl.podUpdate[thisPod] = 1;
				jetPack.SetActive(true);
				state = 5;
				GameControl.chain ++;
				
				if(Options.sound == 1){
					Camera.main.GetComponent<AudioSource>().PlayOneShot(jetpackSound);
				}
				
				if(type == Type.Worker){
					foreach (GameObject itemObject in GameObject.FindGameObjectsWithTag("Item")){
						if(itemObject.GetComponent<Item>().thisPod == thisPod){
							itemObject.GetComponent<Collider>().enabled = true;
						}
					}
				}
				break;
				
				default:
				//Bad target
				GameControl.chain = 1;
				if(Options.sound == 1){
					Camera.main.GetComponent<AudioSource>().PlayOneShot(notReadySound);
				}
				break;
			}
		} else {
			//Lazer not ready
			if(Options.sound == 1){
				Camera.main.GetComponent<AudioSource>().PlayOneShot(lazerNotReadySound);
			}
		}
	}
	
	void CreateMessage(string text, Vector3 position){
		newGO = Instantiate(message, position, Quaternion.identity) as GameObject;
		newGO.GetComponent<TextMesh>().text = text;
	}
}
