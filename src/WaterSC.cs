/*
 * Bobs the object while the time scale is exactly 1: x moves by speed per frame and turns back
 * once past -1.1 or 1.1.
 */
using UnityEngine;

public class WaterSC : MonoBehaviour 
{
	public int perk = 1;
	public float speed = 0.01f;
	
	public int perk2 = -1;
	public float speed2 = 0.01f;
	
	public int perk3 = -1;
	public float speed3 = 0.01f;
	
	public int perk4 = -1;
	public float speed4 = 0.01f;
	
	Vector3 pos = new Vector3(0,0,0);
	Vector3 scal = new Vector3(0,0,0);
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		if (Time.timeScale == 1f)
		{
			pos = transform.position;
			pos.y = pos.y-speed2;
			scal = transform.localScale;
			if (pos.x<-1.1f) {perk = 1;}
			if (pos.x>1.1f) {perk = -1;}
			pos.x = pos.x+speed*perk;
			
			// Subtracting the old speed2 and adding the new one nets a y step of perk2/1550, about
			// 0.00065; perk2 flips once speed2 passes -0.01 or 0.01, so y rises and falls in runs
			// of about 32 frames.
			if (speed2<-0.01f) {perk2 = 1;}
			if (speed2>0.01f) {perk2 = -1;}
			speed2 = speed2+(perk2/1550f);
			pos.y = pos.y+speed2;
			
			if (scal.x<0.95f) {perk3 = 1;}
			if (scal.x>1.45f) {perk3 = -1;}
			
			if (scal.y<0.7f) {perk4 = 1;}
			if (scal.y>1.3f) {perk4 = -1;}
			
		transform.position = pos;

		transform.localScale = scal;
		}
	}
}
