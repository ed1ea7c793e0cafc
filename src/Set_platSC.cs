/*
 * Copies the sprite of the object named txt+pers+"_"+num, with pers read from the "Pers"
 * preference, then destroys the six candidates numbered 0 to 5 and disables itself.
 */
using UnityEngine;
public class Set_platSC : MonoBehaviour 
{
	public string txt;
	public int num;
	private int pers;
	void Start () {
		pers = PlayerPrefs.GetInt("Pers");
		if (pers != 0)
		{
			transform.GetComponent<SpriteRenderer>().sprite = GameObject.Find(txt+pers+"_"+num).GetComponent<SpriteRenderer>().sprite;
		}
		for (int j = 0; j < 6; j++ )
		{
			Destroy(GameObject.Find(txt+j+"_"+num));
		}
		enabled = false;
	}
	
	// Update is called once per frame
	void Update () {

	}
}
