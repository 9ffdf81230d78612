/*
 * Cycles a renderer's material through the animation chosen by animPlaying at animSpeed frames per
 * second, wrapping to frame 0 at the end and exposing the current index in frame; at animSpeed 10,
 * a four-frame loop lasts 0.4 seconds.
 */
using UnityEngine;

public class LoopFrames : MonoBehaviour {
	[HideInInspector]
	public int frame;
	public int animPlaying;
	public float animSpeed;
	public LoopAnim[] animSequence;
	Renderer myRenderer;
	float animTime;
	
	// Use this for initialization
	void Start () {
		myRenderer = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
		animTime += Time.deltaTime * animSpeed;
		if((int)animTime < animSequence[animPlaying].animFrame.Length){
			frame = (int)animTime;
		} else {
			frame = 0;
			animTime = 0f;
		}
		myRenderer.material = animSequence[animPlaying].animFrame[frame];
	}
}
