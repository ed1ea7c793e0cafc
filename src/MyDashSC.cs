/*
 * Posts the device ID, a name and stored progress values from PlayerPrefs to a server script, then
 * acts on the reply text. "REG" moves this object to the origin and opens the name field drawn in
 * OnGUI. "USED" or "NOT" show a message and reopen entry after 1.2 seconds, and an empty reply
 * reloads the scene after 5 seconds. Any other reply is laid out as rows in the scene.
 */
using UnityEngine;
using System.Collections;
using System.Text;

	
public class MyDashSC : MonoBehaviour {
	private int[] recs=new int[12];
	private string[] tims=new string[12];
	private string[] nams=new string[12];
	private string[] tmp=new string[12];
	private string[] pp=new string[5];
	public GUISkin skin;
	private string t1, t2;
	/// <summary>
	/// Set in Start from the screen size; a 1080x1920 screen gives 11 and 11 (1920/177 is about
	/// 10.8).
	/// </summary>
	private int kofx=1;
	private int kofy=1;
	private Vector3 pos=new Vector3(0,0,0);
	private string stringToEdit = System.String.Empty;
	private string un=System.String.Empty; 
	private string ID;
	/// <summary>
	/// True while the server asks for a name; gates both the text field and OnMouseUp.
	/// </summary>
	private bool reg=false;
	private string user=System.String.Empty;

	public TextMesh info;

	void Start () {
		Global.WriteDash=true;
		kofx=Mathf.RoundToInt(Screen.width/100f);
		kofy=Mathf.RoundToInt(Screen.height/177f);

		un=stringToEdit;
		ID=getUniqueID()+System.String.Empty;
		pos.z=-100;
		pos.y=-100;
		pos.x=0;
		this.transform.position=pos;
		StartCoroutine(Connect());
			
	}

	void Update () {

	}
	void OnMouseUp()
	{
		// Clearing reg before resending stops a second click from starting another request.
		if(reg && stringToEdit!=un)
		{
			reg=false;
			user=un;
			StartCoroutine(Connect());
		
		}
	}
	IEnumerator Connect() {
		WWWForm form = new WWWForm();

		form.AddField("id", ID);
		form.AddField("user", user);
		form.AddField("record",PlayerPrefs.GetInt("MAX"));
		form.AddField("time",PlayerPrefs.GetString("TIMAS"));
		form.AddField("en", "EN");

		form.AddField("pers",PlayerPrefs.GetInt("Pers"));
		form.AddField("loser",PlayerPrefs.GetInt("loser"));

		form.AddField("lang",PlayerPrefs.GetString("LANG"));
		form.AddField("start", PlayerPrefs.GetString("START_DATE"));
		form.AddField("coins", PlayerPrefs.GetInt("COINS"));
		WWW connect = new WWW(Global.url+"set_rec.php",form);
		yield return connect;
		Debug.Log(connect.text);
		// Cleared before the reply is checked, so the name field stays hidden unless this reply
		// asks for it again.
		reg=false;
		bool rea=false;
		if(connect.text=="REG")
		{
			reg=true;
			rea=true;
			info.text=string.Empty;

			pos.z=0;
			pos.y=0;
			pos.x=0;
			this.transform.position=pos;
			
		}

		if(connect.text=="USED"){rea=true;info.text=Global.lang["Name already exists"];Invoke("NOTA",1.2f);}
		if(connect.text=="NOT"){rea=true;info.text=Global.lang["Name not valid"];Invoke("NOTA",1.2f);}
		if(connect.text==string.Empty)
		{
			info.text=Global.lang["Reconnect internet..."];
			Invoke("reload",5);
		}

		// rea marks replies already handled above, and an empty reply is excluded too, so only row
		// data reaches Parser.
		if(!rea && connect.text!=string.Empty)
		{
			pos.z=-100;
			pos.y=-100;
			pos.x=0;
			this.transform.position=pos;
			// GIVEREG makes the coin bonus a one-time award per stored preferences.
			if(PlayerPrefs.GetInt("GIVEREG")==0)
			{
				PlayerPrefs.SetInt("GIVEREG",1);
				PlayerPrefs.SetInt("COINS",PlayerPrefs.GetInt("COINS")+Global.nameBonus);
			}
			Parser(connect.text);
			info.text=string.Empty;		
		}
	}
	
	public string getUniqueID() {
		AndroidJavaClass up=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca=up.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject resolver=ca.Call<AndroidJavaObject>("getContentResolver");
		AndroidJavaClass secure=new AndroidJavaClass("android.provider.Settings$Secure");
		string androidName=secure.CallStatic<string>("getString",resolver,"android_id");
		return androidName;
	}
	void OnGUI()
	{
		GUI.skin = skin;
		if(reg)
		{
			info.text=Global.lang["Enter name (A..z, 0..9)"];
			un=GUI.TextField (new Rect (kofx*7, kofy*50, Screen.width-kofx*14, kofy*15), un , 12);

			if(un.Length>0)
			{//не пусто
				// Makes the first letter upper case and the rest lower case, so "jOHN" becomes
				// "John".
				t1=un[0]+System.String.Empty;
				t1=t1.ToUpper();
				t2=System.String.Empty;
				if(un.Length>1)
				{
					t2=un;
					t2=t2.ToLower();
					t2=t2.Substring(1,t2.Length-1);
				}
				un=t1+t2;
			}	
		}
	}
	public bool Parser(string data)
	{
		Transform myRow=GameObject.Find("posa_my").transform; 
		Transform row=GameObject.Find("Line").transform;
		pos.z=-2;
		pos.y=2.66f;
		pos.x=0;
		row.position=pos;

		row=GameObject.Find("posa").transform;
		// Splits rows on '!' and fields on '<'. The loop skips the last piece, so data should end
		// with '!', and each row needs four fields.
		tmp=data.Split ('!');
		Transform item;PosSC posSC;
		for(int i=0; i<tmp.Length-1; i++){
			pp=tmp[i].Split('<');
			// The final row fills posa_my at y 3.3, and earlier rows are clones stepping down 0.73
			// from y 2. For example, "A<1<2<3!B<4<5<6!" puts A at y 2 and B in posa_my.
			if(i==tmp.Length-2)
			{
				item=myRow;
				posSC=item.GetComponent<PosSC>();
				posSC.txt0.text=pp[0];
				posSC.txt1.text=pp[1];
				posSC.txt2.text=pp[2];
				posSC.txt3.text=pp[3];
				pos.z=0;
				pos.y=3.3f;
				pos.x=0;
				item.position=pos;
			}
			else
			{
				item=Instantiate(row);
				posSC=item.GetComponent<PosSC>();
				posSC.txt0.text=pp[0];
				posSC.txt1.text=pp[1];
				posSC.txt2.text=pp[2];
				posSC.txt3.text=pp[3];
				pos.x=0;
				pos.z=0;
				pos.y=2f-i*0.73f;
				item.position=pos;
			}
		}     
		info.text=string.Empty;
		return true;
	}
	/// <summary>
	/// Run by Invoke after an error message to reopen name entry.
	/// </summary>
	bool NOTA(){reg=true;return true;}
	bool recon(){StartCoroutine(Connect());return true;}
	bool reload(){Application.LoadLevel("MyDash");return true;}
}
