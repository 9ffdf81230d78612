/*
 * Holds one animation's material frames, which LoopFrames shows in order.
 */
using UnityEngine;

public class LoopAnim : MonoBehaviour {
	public Material[] animFrame;
}
