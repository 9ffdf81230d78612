/*
 * Sizes the zone from Data.safe and endlessly pulses its material alpha.
 */
using UnityEngine;

public class SafetyZone : MonoBehaviour 
{
	float alpha;
	int dir;
	Material mat;
	// Use this for initialization
	void Start () 
	{
		transform.localScale=new Vector3(8f,Data.safe*2,1f);		
		mat=gameObject.GetComponent<Renderer>().material;
	}
	
	// Update is called once per frame
	void Update () 
	{
										
	
	// Starting at 0, alpha first flips dir to 1, then swings between 0.1 and 0.4 at 0.1 per
	// second.
	if (dir==0)
		{
			if (alpha>0.1f)	
				{
					alpha-=Time.deltaTime*0.1f;	
				}
		else
			dir=1;
		}
		else
		{
			if (alpha<0.4f)	
				{
					alpha+=Time.deltaTime*0.1f;	
				}
			else
				dir=0;
			
		}
	
	mat.SetColor ("_Color", new Vector4(1,1,1,alpha));
	
	}
	

}
