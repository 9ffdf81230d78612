/*
 * Runs one round: it spawns humans above free pods on a shrinking timer, applies the pod light
 * changes and item spawns that Human writes into the shared static arrays, and plays the game-over
 * sequence once lives run out. The static fields are the round's shared state, and Human reads and
 * writes the pod arrays, chain, score and livesLeft. Start resets that state, and Update does
 * nothing until tutorialLevel reaches 4. Shake jitters this object as a coroutine, and Update
 * snaps it back to its start position each frame.
 */
using UnityEngine;
using System.Collections;

public class GameControl : MonoBehaviour {
	public static bool gameOver;
	public static bool playMenuSound;
	public static float cooling;
	public static int[] podUsed = new int[5];
	public static int[] podDamaged = new int[5];
	public static int[] podReady = new int[5];
	public static int[] podMined = new int[5];
	/// <summary>
	/// Pending light value per pod, set by Human (1 to 4); Update passes it to PodLight.UpdateLight
	/// and then clears it to 0, which means nothing pending.
	/// </summary>
	public static int[] podUpdate = new int[5];
	public static float podHeight;
	public static int tutorialLevel;
	public static int chain;
	public static int score;
	public static int livesLeft;
	public static int spawnItem;
	
	public GameObject tutorial;
	public GameObject[] wellDoneLetters;
	public GameObject[] buttons;
	public GameObject[] pods;
	public GameObject[] human;
	public GameObject[] item;
	public GameObject[] gui;
	public TextMesh[] guiScript;
	public AudioClip endSound;
	public AudioClip spawnSound;
	public AudioClip newRecordSound;
	public AudioClip thudSound;
	public PodLight[] podLight;
	
	private float timeUntilNext;
	private GameObject newGO;
	private Transform myTransform;
	private float gameOverDelay;
	private float textLetterDelay;
	private float spawnPlayerTime;
	private float adWait;
	private float startShakeTime;
	private bool buttonsOn;
	private bool chosen;
	private bool newRecord;
	private bool endPlayed;
	private bool[] thud = new bool[5];
	private int i;
	private int availablePods;
	private int finalScore;
	private int coinsEarned;
	private int earnings;
	private Vector3 startPos;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
		startPos = myTransform.position;
		score = 0;
		earnings = 0;
		coinsEarned = 0;
		chain = 1;
		spawnItem = -1;
		livesLeft = Data.lives;
		
		gameOver = false;
		playMenuSound = true;
		podHeight = -3.3f;
		spawnPlayerTime = 8f;
		Destroy(GameObject.Find("_MusicFrontEnd"));
	
		// A player with no recorded score starts at tutorial level 0, which keeps Update idle;
		// anyone else skips the tutorial.
		if(Data.oldRecord == 0){
			tutorialLevel = 0;
		} else {
			tutorialLevel = 4;
			tutorial.SetActive(false);
		}
		
		// Data.pods picks which of the five pods stay active: 1 leaves pod 2, 2 leaves pods 0 and
		// 3, and 3 leaves pods 0, 2 and 4. A value of 4 hides pod 2 and moves pod 1 right and pod
		// 3 left by 0.34. Any other value keeps all five.
		switch(Data.pods){
		case 1:
			pods[0].SetActive(false);
			pods[1].SetActive(false);
			pods[3].SetActive(false);
			pods[4].SetActive(false);
			break;
		case 2:
			pods[1].SetActive(false);
			pods[2].SetActive(false);
			pods[4].SetActive(false);
			break;
		case 3:
			pods[1].SetActive(false);
			pods[3].SetActive(false);
			break;
		case 4:
			pods[2].SetActive(false);
			pods[1].transform.Translate(-Vector3.left * 0.34f);
			pods[3].transform.Translate(Vector3.left * 0.34f);
			break;
		}
		
		timeUntilNext = 5f;
		for(i=0; i<5; i++){
			podUsed[i] = 0;
			podDamaged[i] = 0;
			podReady[i] = 0;
			podMined[i] = 0;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(tutorialLevel < 4){
			return;
		}
		
		// cooling falls by Data.cool per second, held between 0 and 2; after Fire sets it to 2, a
		// Data.cool of 1 would allow the next shot 2 seconds later.
		cooling = Mathf.Clamp(cooling - Time.deltaTime * Data.cool, 0f, 2f);
		// The spawn interval shrinks by 0.025 per second, from 8 down to a floor of 5, which it
		// reaches after 120 seconds.
		spawnPlayerTime = Mathf.Clamp(spawnPlayerTime - Time.deltaTime * 0.025f, 5f, 8f);
		
		for(i=0; i<5; i++){
			if(podUpdate[i] > 0){
				podLight[i].UpdateLight(podUpdate[i]);
				podUpdate[i] = 0;
			}
		}
		
		if(spawnItem > -1){
			newGO = Instantiate(item[Random.Range(0, item.Length)], pods[spawnItem].transform.position - Vector3.forward * 0.1f, Quaternion.identity) as GameObject;
			newGO.GetComponent<Item>().thisPod = spawnItem;
			spawnItem = -1;
		}
		
		if(timeUntilNext > 0f && !gameOver && tutorialLevel == 4){
			timeUntilNext -= Time.deltaTime;
		} else {
			availablePods = 5;
			for(i=0; i<5; i++){
				if(podUsed[i] == 1 || !pods[i].activeSelf){
					availablePods--;
				}
			}
			
			if(availablePods > 0){
				chosen = false;
				// Each sweep gives every free, active pod a one-in-two chance in index order and
				// takes the first hit, repeating until one succeeds. Lower indexes are favoured:
				// with all five free, pod 0 is picked with probability 16/31.
				while(!chosen){
					for(i=0; i<5; i++){
						if(podUsed[i] == 0 && pods[i].activeSelf && Random.Range(0, 2) == 0){
							if(Options.sound == 1){
								Camera.main.GetComponent<AudioSource>().PlayOneShot(spawnSound);
							}
							
							// The prefab follows the pod's flags in the priority damaged, ready,
							// mined, else human[0], and the human drops in from 8.5 above the pod.
							if(podDamaged[i] == 1){
								newGO = Instantiate(human[2], pods[i].transform.position + new Vector3(0f, 8.5f, 0.1f), Quaternion.identity) as GameObject;
							}else if(podReady[i] == 1){
								newGO = Instantiate(human[1], pods[i].transform.position + new Vector3(0f, 8.5f, 0.1f), Quaternion.identity) as GameObject;
							}else if(podMined[i] == 1){
								newGO = Instantiate(human[3], pods[i].transform.position + new Vector3(0f, 8.5f, 0.1f), Quaternion.identity) as GameObject;
							} else {
								newGO = Instantiate(human[0], pods[i].transform.position + new Vector3(0f, 8.5f, 0.1f), Quaternion.identity) as GameObject;
							}
							
							newGO.GetComponent<Human>().thisPod = i;
							chosen = true;
							
							podUsed[i] = 1;
							break;
						}
					}
				}
			}
			
			timeUntilNext = spawnPlayerTime;
		}
		
		// After game over, gameOverDelay (2, counted down at double speed) holds for about a
		// second, then adWait times the reveal. gui[0] appears at 1 s and gui[1] at 2 s; at 3 s
		// comes gui[2] for a new record or else gui[6]. gui[3] follows at 4 s, gui[4] at 5 s, and
		// the buttons and save at 8 s.
		if(livesLeft <= 0){
			if(gameOverDelay > 0f){
				gameOverDelay -= Time.deltaTime * 2f;
			} else {
				adWait += Time.deltaTime;
				if(adWait >= 8f && !buttonsOn){
					for(i=0; i<buttons.Length;i++){
						buttons[i].SetActive(true);
					}
					
					buttonsOn = true;
					
					if(newRecord){
						Data.oldRecord = score;
					}
					Data.coins += earnings;
					Data.Save();
				}
			}
			
			// Letters appear at 7.5 per second: letter i shows once the counter reaches i + 1, so
			// the third letter appears after 0.4 seconds.
			textLetterDelay += Time.deltaTime * 7.5f;
			for(i=0; i<wellDoneLetters.Length; i++){
				if((int)textLetterDelay > i){
					wellDoneLetters[i].GetComponent<Renderer>().enabled = true;
				}
			}
			
			if(adWait >= 1f){
				gui[0].SetActive(true);
				if(!thud[0] && Options.sound == 1){
					GetComponent<AudioSource>().PlayOneShot(thudSound);
					thud[0] = true;
				}
			}
			if(adWait >= 2f){
				gui[1].SetActive(true);
				if(!thud[1] && Options.sound == 1){
					GetComponent<AudioSource>().PlayOneShot(thudSound);
					thud[1] = true;
				}
			}
			
			if(newRecord){
				if(adWait >= 3f){
					gui[2].SetActive(true);
					if(!endPlayed){
						if(Options.sound == 1){
							GetComponent<AudioSource>().PlayOneShot(newRecordSound);
						}
						endPlayed = true;
					}
				}
				if(adWait >= 4f){
					gui[3].SetActive(true);
					if(!thud[3] && Options.sound == 1){
						GetComponent<AudioSource>().PlayOneShot(thudSound);
						thud[3] = true;
					}
				}
				if(adWait >= 5f){
					gui[4].SetActive(true);
					if(!thud[4] && Options.sound == 1){
						GetComponent<AudioSource>().PlayOneShot(thudSound);
						thud[4] = true;
					}
				}
			} else {
				if(adWait >= 3f){
					gui[6].SetActive(true);
					if(!thud[2] && Options.sound == 1){
						GetComponent<AudioSource>().PlayOneShot(thudSound);
						thud[2] = true;
					}
				}
				if(adWait >= 4f){
					gui[3].SetActive(true);
					if(!thud[3] && Options.sound == 1){
						GetComponent<AudioSource>().PlayOneShot(thudSound);
						thud[3] = true;
					}
				}
				if(adWait >= 5f){
					gui[4].SetActive(true);
					if(!thud[4] && Options.sound == 1){
						GetComponent<AudioSource>().PlayOneShot(thudSound);
						thud[4] = true;
					}
				}
			}
			
			// The shown score counts up by 1000 per frame and the coins by 1 per frame, each
			// clamped so it stops exactly at the real value.
			if(gui[1].activeSelf && finalScore < score){
				finalScore = Mathf.Clamp(finalScore + 1000, 0, score);
				guiScript[0].text = finalScore.ToString();
			}
			
			if(gui[4].activeSelf && coinsEarned < earnings){
				coinsEarned = Mathf.Clamp(coinsEarned + 1, 0, earnings);
				guiScript[1].text = coinsEarned.ToString();
			}
		}
		
		// Resetting to the start position each frame undoes the last Shake offset, so shaking
		// jitters around startPos instead of drifting.
		myTransform.position = startPos;
		if(gameOver)return;
		
		if(livesLeft <= 0){
			gameOverDelay = 2f;
			gameOver = true;
			gui[5].SetActive(true);
			// One coin per 400 points, rounded up: a score of 4100 gives ceil(10.25) = 11.
			earnings = (int)Mathf.Ceil(score * 0.0025f);
			
			if(score > Data.oldRecord){
				newRecord = true;
			}
			
			if(Options.sound == 1){
				Camera.main.GetComponent<AudioSource>().PlayOneShot(endSound);
			}
		}
	}
	
	public IEnumerator Shake(float shakeDuration,float shakeDistance){
		startShakeTime = Time.time;  
		while(Time.time < startShakeTime + shakeDuration){
			myTransform.position = myTransform.position + Random.insideUnitSphere * shakeDistance;
			shakeDistance *= 0.995f;
			yield return 0;
		}
	}
	
	/// <summary>
	/// Gates every click: while cooling is above 0 the shot is refused and the chain resets to 1;
	/// otherwise a new 2-unit cooldown starts and the shot is allowed.
	/// </summary>
	public static bool Fire(){
		if(cooling > 0f){
			chain = 1;
			return false;
		} else {
			cooling = 2f;
			return true;
		}
	}
}
