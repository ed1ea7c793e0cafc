using UnityEngine;

/// <summary>
/// The sound button: turns Global.soundOn over and saves DisSound (0 on, 1 off), which Global reads at boot.
/// </summary>
public class SoundSC : MonoBehaviour {

	void OnMouseUp(){
		Global.soundOn=!Global.soundOn;
		if(Global.soundOn){
			PlayerPrefs.SetInt("DisSound",0);
			GetComponent<SpriteRenderer>().sprite=GameObject.Find("sound_on").GetComponent<SpriteRenderer>().sprite;
		}else{
			PlayerPrefs.SetInt("DisSound",1);
			GetComponent<SpriteRenderer>().sprite=GameObject.Find("sound_off").GetComponent<SpriteRenderer>().sprite;
		}
		PlayerPrefs.Save();
	}
}
