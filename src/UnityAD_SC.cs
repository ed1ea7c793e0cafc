/*
 * Rewarded video screen: Start shows the saved coin count and a loading note, Update shows the
 * video once Unity Ads reports ready, and the callback pays coins and moves SLOY to (0, 2.75, -1).
 * A finished video pays 10 coins; a skipped one pays 5 only if at least five seconds passed since
 * showing began, measured with the clock's seconds field (0 to 59) stored in tis; a failure pays
 * nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class UnityAD_SC : MonoBehaviour 
{
	public int tis;
	public TextMesh coint;
    public TextMesh info;
	/// <summary>
	/// Set as the video is shown, so Update never starts it a second time.
	/// </summary>
	bool on = false;
	int coins;
	Vector3 pos = new Vector3(0,0,0);
	
	void Start () 
	{
		coins = PlayerPrefs.GetInt("COINS");
		coint.text = "x "+coins+" "+Global.lang["(Wait...)"];
        info.text = Global.lang["Loading video..."];
		
		if (Advertisement.isSupported)
		{
		}else{
		info.text = Global.lang["Video not support!"];	
		}
	}
	
	void Update () 
	{
		if (!on &&Advertisement.IsReady())
		{	
			on = true;
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult;
			
			int.TryParse(System.DateTime.Now.ToString("ss"),out tis);
			
			Advertisement.Show("video",options);
		}
	}
	
	void HandleShowResult(ShowResult result)
	{
        switch(result)
        {
        case ShowResult.Finished:
			coins = PlayerPrefs.GetInt("COINS");
			int ti = 10;
			coins = coins + ti;
			PlayerPrefs.SetInt("COINS",coins);
			PlayerPrefs.Save();
			coint.text = "x "+coins;
            info.text = Global.lang["Video completed"]+"  +"+ti+" "+Global.lang["coins_many2"];
			
			pos.y = 2.75f; 
			pos.x = 0.0f;
			pos.z = -1f;
			if (GameObject.Find("SLOY")!=null){GameObject.Find("SLOY").transform.position = pos;}
			
            break;
			
        case ShowResult.Skipped:
		
		int.TryParse(System.DateTime.Now.ToString("ss"),out ti);
		// Handles the minute wrap: started at second 58 and skipped at second 2 gives (60 - 58) +
		// 2 = 4 seconds, which pays nothing.
		if (ti >= tis){ti = ti - tis;}else{ti = (60 - tis) + ti;}
		if (ti < 5)
		{
			info.text = Global.lang["Video failed to show"];
		}else{
			coins = PlayerPrefs.GetInt("COINS");
			ti = 5;
			coins = coins + ti;
			PlayerPrefs.SetInt("COINS",coins);
			PlayerPrefs.Save();
			coint.text = "x "+coins;
            info.text = Global.lang["Video was skipped"]+"  +"+ti+" "+Global.lang["coins_many2"];
		}
			pos.y = 2.75f; 
			pos.x = 0.0f;
			pos.z = -1f;
			if (GameObject.Find("SLOY")!=null){GameObject.Find("SLOY").transform.position = pos;}

            break;
        case ShowResult.Failed:
			info.text = Global.lang["Video failed to show"];
			
			pos.y = 2.75f; 
			pos.x = 0.0f;
			pos.z = -1f;
			if (GameObject.Find("SLOY")!=null){GameObject.Find("SLOY").transform.position = pos;}

            break;
        }
    }

}
