/*
 * Holds the sound and music settings as static ints shared by scripts; 0 means off.
 */
using UnityEngine;

public class Options : MonoBehaviour {

	public static int sound;
	public static int music;
	
}
