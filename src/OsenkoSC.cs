using UnityEngine;

/// <summary>
/// An answer to the rate prompt (posa, "Osenko"): TYPE 0 Yes opens the store page, 1 No; both save OZENKO 2,
/// never asked again. 2 Later saves OZENKO 0, so that a later day asks again. Each loads Menu again.
/// </summary>
public class OsenkoSC : MonoBehaviour {

	public int TYPE;

	void OnMouseUp(){
		if(TYPE==0)
			Application.OpenURL(ShareSC.url);
		if(TYPE==2)
			Global.rateState=0;
		else
			Global.rateState=2;
		PlayerPrefs.SetInt("OZENKO",Global.rateState);
		PlayerPrefs.Save();
		Application.LoadLevel("Menu");
	}
}
