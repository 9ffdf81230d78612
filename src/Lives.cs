/*
 * Shows the life icons: Start shifts the row 0.25 left per life and shows a backing for each of
 * the Data.lives slots. Update then lights only the first GameControl.livesLeft icons, so with 3
 * lives and one lost, two stay lit.
 */
using UnityEngine;

public class Lives : MonoBehaviour {
	public GameObject[] lives;
	public GameObject[] livesBack;
	int i;
	
	// Use this for initialization
	void Start () {
		transform.Translate(Vector3.left * 0.25f * Data.lives);
		for(i=0;i<lives.Length;i++){
			if(Data.lives > i){
				livesBack[i].SetActive(true);
			} else {
				livesBack[i].SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		for(i=0;i<lives.Length;i++){
			if(GameControl.livesLeft > i){
				lives[i].SetActive(true);
			} else {
				lives[i].SetActive(false);
			}
		}
	}
}
