/*
 * Each instance is one character tile, chosen by TYPE, and works on the arrays held by InitSC.
 * Start unlocks the tile once the saved best score reaches its threshold. A tap on a locked tile
 * selects it without saving and shows its threshold, price and the buy button. A tap on an
 * unlocked tile saves it as Pers, and a tap on the tile already selected also loads Menu. Update
 * bobs the selected tile.
 */
using UnityEngine;

public class MarketSC : MonoBehaviour {
	Transform btn;
	public int vib;
	public int TYPE;
	int t=0;
	Vector3 pos=new Vector3(0,0,0);
	Vector3 scal=new Vector3(0,0,0);
	TextMesh[] txt=new TextMesh[5];
	InitSC ini;

	// Use this for initialization
	void Start () {
		ini=GameObject.Find("Main Camera").GetComponent<InitSC>();
		btn=GameObject.Find("Button_buy").transform;
		btn.GetComponent<SpriteRenderer>().enabled=false;
		pos=transform.position;
		for(int i=0;i<5;i++){
			txt[i]=GameObject.Find("text"+i).GetComponent<TextMesh>();
		}

		if(ini.unlock[TYPE]==0&&ini.best[TYPE]<=PlayerPrefs.GetInt("MAX")){
			ini.unlock[TYPE]=1;
			PlayerPrefs.SetInt("Unlock"+TYPE,1);
			PlayerPrefs.Save();
		}
	}

	void OnMouseUp(){
		if(ini.unlock[TYPE]==0){
				ini.pers=TYPE;
			txt[0].text=Global.lang["Unlock on"];
			txt[1].text=Global.lang["Best"]+" "+ini.best[TYPE];
			txt[2].text="("+ini.price[TYPE]+" "+Global.lang["coins_many2"]+")";
			txt[3].text=Global.lang["Unlock"];
			txt[4].text=string.Empty;
			btn.GetComponent<SpriteRenderer>().enabled=true;
					}
		else{
			if(ini.pers==TYPE)
				Application.LoadLevel("Menu");
			ini.pers=TYPE;
				txt[0].text=string.Empty;
			txt[1].text=string.Empty;
			txt[2].text=string.Empty;
			txt[3].text=string.Empty;
			txt[4].text=Global.lang["Unlocked"];
			btn.GetComponent<SpriteRenderer>().enabled=false;
			PlayerPrefs.SetInt("Pers",ini.pers);
			PlayerPrefs.Save();
		}
	}

	
	// Update is called once per frame
	void Update () {
		if(ini.pers==TYPE){
				t++;
				if(t>=3600000)
					t=0;
				scal=pos;
				// The tile rises up to 0.18 above its start, and the height repeats about every 25
				// frames (8π).
				scal.y+=Mathf.Abs(Mathf.Sin((float)t/8))*0.18f;
				transform.position=scal;
		}else{
			t=0;
			transform.position=pos;
		}
	}
}
