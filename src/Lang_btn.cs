using UnityEngine;

public class Lang_btn : MonoBehaviour {

	public Sprite EN;
	public Sprite RU;

	// Use this for initialization
	void Start () {
		// Any code other than EN or RU leaves the sprite as set in the scene.
		if(Global.language=="EN")
			transform.GetComponent<SpriteRenderer>().sprite=EN;
		if(Global.language=="RU")
			transform.GetComponent<SpriteRenderer>().sprite=RU;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
