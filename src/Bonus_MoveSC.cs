using UnityEngine;

/// <summary>
/// Bonus on platform row num, driven by PlayerSC counters like MobSC: it swings side to side, even and
/// odd rows in opposite phase.
/// </summary>
public class Bonus_MoveSC : MonoBehaviour {
	public int num;
	PlayerSC pls;
	Vector3 pos=new Vector3(0,0,0);

	// Use this for initialization
	void Start () {
		pls=GameObject.Find("Player").GetComponent<PlayerSC>();
	}

	// Update is called once per frame
	void Update () {
		// No motion while paused or once the player is dead.
		if(Time.timeScale==1&&!pls.dead){
			pos=transform.position;
			if(num%2==0)
				pos.x=pls.tik*0.02f;
			else
				pos.x=-pls.tik*0.02f;
			transform.position=pos;
		}
	}
}
