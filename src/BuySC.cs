using UnityEngine;

/// <summary>
/// The shop's buy button: pays the price of the selected locked character from InitSC's coins and
/// unlocks it.
/// </summary>
public class BuySC : MonoBehaviour {

	void OnMouseUp(){
		InitSC ini=GameObject.Find("Main Camera").GetComponent<InitSC>();
		int i=ini.pers;
		// Too few coins, or a character already unlocked, buys nothing.
		if(ini.unlock[i]==0&&ini.coins>=ini.price[i]){
			ini.coins-=ini.price[i];
			ini.unlock[i]=1;
			PlayerPrefs.SetInt("COINS",ini.coins);
			PlayerPrefs.SetInt("Unlock"+i,1);
			PlayerPrefs.Save();
			for(int j=0;j<4;j++)
				GameObject.Find("text"+j).GetComponent<TextMesh>().text=string.Empty;
			GameObject.Find("text4").GetComponent<TextMesh>().text=Global.lang["Unlocked"];
			GetComponent<SpriteRenderer>().enabled=false;
		}
	}
}
