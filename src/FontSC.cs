using UnityEngine;

public class FontSC : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The text set in the editor is the key into Global.lang. Empty text is left unchanged.
		if(GetComponent<TextMesh>().text != string.Empty)
		GetComponent<TextMesh>().text = Global.lang [GetComponent<TextMesh>().text];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
