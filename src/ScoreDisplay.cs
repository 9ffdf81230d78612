/*
 * Shows GameControl.score padded to eight digits, and stays blank while tutorialLevel is below 4.
 */
using UnityEngine;

public class ScoreDisplay : MonoBehaviour {

	TextMesh text;
	string score;

	void Start () {
	
		text = gameObject.GetComponent<TextMesh>();
	
	}
	
	void Update () {

		if(GameControl.tutorialLevel < 4){

			text.text = string.Empty;

		}else{

			score = GameControl.score.ToString();
		
			// For example, 1250 becomes 00001250; longer scores are left unchanged.
			while(score.Length < 8){
				score = "0" + score;
			}
	
			text.text = score;
		}
	
	}
}
