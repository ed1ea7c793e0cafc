/*
 * Loads the character shop's state on Awake: the selected character, coins, best score and unlock
 * flags for six slots. Slot 0 is forced unlocked on the first run, and slots 1 to 5 get fixed
 * prices and best-score thresholds. MarketSC reads and changes these arrays and pers. Update
 * writes coins and best score to two labels every frame.
 */
using UnityEngine;

public class InitSC : MonoBehaviour {

	public int pers;
	public int[] unlock = new int[6];
	public int[] price = new int[6];
	public int[] best = new int[6];
	public int coins;
	public int record;
	TextMesh cot;
	TextMesh ret;

	// Use this for initialization
	void Awake () {
		Global.backLevel="Menu";
		Time.timeScale = 1;
		if(PlayerPrefs.GetInt("Unlock0")==0){
			PlayerPrefs.SetInt("Unlock0",1);
			PlayerPrefs.Save();
		}
		pers=PlayerPrefs.GetInt("Pers");
		coins=PlayerPrefs.GetInt("COINS");
		record=PlayerPrefs.GetInt("MAX");
		ret=GameObject.Find("record").GetComponent<TextMesh>();
		cot=GameObject.Find("coint").GetComponent<TextMesh>();

		for(int i=0;i<6;i++){
			unlock[i]=	PlayerPrefs.GetInt("Unlock"+i);
		}
		price[1]=500;
		best[1]=100;
		price[2]=1500;
		best[2]=200;
		price[3]=4500;
		best[3]=400;
		price[4]=5500;
		best[4]=800;
		price[5]=8000;
		best[5]=1600;
	}

	// Update is called once per frame
	void Update () {
		cot.text="x "+coins;
		ret.text=Global.lang["Best"]+" "+record;
	}
}
