/*
 * Slowly spins the object about its z axis, 0.0076 degrees per frame, only while time is not
 * paused.
 */
using UnityEngine;
public class Rotate_fonSC : MonoBehaviour 
{
	private float t;
	private int t2 = 499;
	
	void Start () 
	{	
	
	}
	
	void Update () 
	{
		if (Time.timeScale != 0.0f)	
		{
			t2=t2+1;
			if (t2>100000){t2 = 0;}
			t=t+0.0076f;
			if (t>720){t=t-720;}
			transform.rotation = Quaternion.Euler(0f, 0f, t);
		}
	}
}
