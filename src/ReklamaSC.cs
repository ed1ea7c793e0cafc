/*
 * Shows the saved coin count with a wait note, then 31 seconds later adds two coins to the saved
 * COINS total, updates the label and moves the SLOY object to (0, 2.75, -1).
 */
using UnityEngine;
public class ReklamaSC : MonoBehaviour 
{
	private TextMesh cot;
	private int coins;
	private Vector3 pos = new Vector3(0,0,0);
	
	void Start () {		
		cot = GameObject.Find ("coint").GetComponent<TextMesh>();
		coins = PlayerPrefs.GetInt("COINS");
		cot.text = "x "+coins + " "+Global.lang["(Wait...)"];
		Invoke("addcoins",31f);
	}
	
	void addcoins()
	{
		coins = PlayerPrefs.GetInt("COINS");
		coins = coins + 2;
		PlayerPrefs.SetInt("COINS",coins);
		PlayerPrefs.Save();
		cot.text = "x "+coins;
		
		pos.y = 2.75f; 
		pos.x = 0.0f;
		pos.z = -1f;
		if (GameObject.Find("SLOY")!=null){GameObject.Find("SLOY").transform.position = pos;}
	}
	
	void Update () 
	{
	}
}
