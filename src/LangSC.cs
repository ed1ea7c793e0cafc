using UnityEngine;

/// <summary>
/// A language button of the Lang scene; lan is its code, "EN" or "RU".
/// </summary>
public class LangSC : MonoBehaviour {

	public string lan;

	void OnMouseUp(){
		Global.language=lan;
		PlayerPrefs.SetString("LANG",lan);
		PlayerPrefs.Save();
		Global.Setlang(lan);
		Application.LoadLevel("Menu");
	}
}
