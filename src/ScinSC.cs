using UnityEngine;
public class ScinSC : MonoBehaviour 
{
	private int pers;
	// Use this for initialization
	void Start () {
		// Skin 0 keeps the sprite set in the editor; otherwise the sprite is copied from mob_ plus
		// the skin number.
		pers = PlayerPrefs.GetInt("Pers");
		if (pers != 0)
		{
			transform.GetComponent<SpriteRenderer>().sprite = GameObject.Find("mob_"+pers).GetComponent<SpriteRenderer>().sprite;
		}
		// Removes the template objects mob_0 to mob_5 once the sprite is copied, then stops
		// updating.
		for (int j = 0; j < 6; j++ )
		{
			if (GameObject.Find("mob_"+j)!=null)
			{
				Destroy(GameObject.Find("mob_"+j));
			}
		}
		enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
