using UnityEngine;

/// <summary>
/// Menu setup; disables its own Update, so all work happens once in Start.
/// </summary>
public class MenuSC : MonoBehaviour {
	Vector3 pos=new Vector3(0,0,0);

	// Use this for initialization
	void Start () {
		Global.backLevel="Menu";
		Time.timeScale = 1;
		enabled=false;
		// rateState 1 moves SLOY and posa to z -3 and -3.5, in front of the scene.
		if(Global.rateState==1){
		if(GameObject.Find("SLOY")!=null){
			pos.x=0;
			pos.y=0;
			pos.z=-3f;
			GameObject.Find("SLOY").transform.position=pos;
		}
		if(GameObject.Find("posa")!=null){
			pos.x=0;
			pos.y=0;
			pos.z=-3.5f;
			GameObject.Find("posa").transform.position=pos;
		}}
		if(Global.prem&&GameObject.Find("AdMobPlugin")!=null )
		GameObject.Find("AdMobPlugin").active=false;

		if(Global.prem&&GameObject.Find("Premium")!=null )
		GameObject.Find("Premium").GetComponent<TextMesh>().text=Global.lang["Premium Version"];

		// gotDailyBonus is cleared here, so the bonus banner shows on the day's first Menu load only.
		if(Global.gotDailyBonus){
			if(GameObject.Find("+50")!=null){
				pos.x=0;
				pos.y=3.8f;
				pos.z=-1f;
				if(Global.prem)
					GameObject.Find("+50").GetComponent<TextMesh>().text=Global.lang["+100 coins"];
				else
					GameObject.Find("+50").GetComponent<TextMesh>().text=Global.lang["+50 coins"];
				GameObject.Find("+50").transform.position=pos;
			}
		Global.gotDailyBonus=false;}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
