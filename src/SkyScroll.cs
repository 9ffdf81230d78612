/*
 * Scrolls the material's main texture sideways, adding 0.005 to its horizontal offset per second.
 */
using UnityEngine;

public class SkyScroll : MonoBehaviour {

	Material myMaterial;
	float off;

	void Start () {
	
		myMaterial = transform.GetComponent<Renderer>().material;
	
	}
	
	void Update () {
	
		off += Time.deltaTime * 0.005f;
		myMaterial.SetTextureOffset("_MainTex", Vector2.right * off);
	
	}
}
