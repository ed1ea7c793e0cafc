/*
 * Moves one obstacle each frame by TYPE, using state read off PlayerSC. Type 1 runs sideways
 * between x -3 and 3. Type 2 bobs vertically, with a child line held at the base height. Type 3
 * grows or shrinks the dop object by tik3. Nothing moves unless timeScale is 1 and the player is
 * alive.
 */
using UnityEngine;

public class MobSC : MonoBehaviour {
	public int num;
	int t;
	public int TYPE;
	float sy;
	public float perk=1f;
	PlayerSC pls;
	Vector3 pos=new Vector3(0,0,0);
	Vector3 push=new Vector3(0.042f,0.0015f,0);
	public TextMesh txt;
	public Transform dop;
	Transform line;

	// Use this for initialization
	void Start () {
		pls=GameObject.Find("Player").GetComponent<PlayerSC>();
		pos=transform.position;
		switch(TYPE){
		case 1://move !!!
			pos.x=pls.tik*0.03f+pls.mobsmx[num]*pls.perk;
			perk=pls.perk;
				if(pls.perk<0&&pos.x <=-3){
					// Reflects a start past the edge back inside and turns it around: pos.x -4
					// becomes -4+(-3+4)*2 = -2, with perk 1.
					pos.x+=(-3-pos.x)*2;
					perk=1;}
				if(pls.perk>0&&pos.x >3){
					pos.x-=(pos.x-3)*2;
					perk=-1;}
			break;
		case 2:
			line=transform.GetChild(1).transform;
			break;
		}
		if(num>=1)
			transform.position=pos;
	}

	// Update is called once per frame
	void Update () {
		if(Time.timeScale==1){
		pos=transform.position;
		switch(TYPE){
		case 3://on lifte
			push=dop.localScale;
			if(Mathf.Abs(pls.tik3)<94){
				if(push.y>0)
					push.y-=0.25f;
				if(push.y<0)
					push.y=0;
			}else{
				push.y+=0.25f;
				if(push.y>1)push.y=1;
			}
			push.x=1;push.z=1;
			dop.localScale=push;
			break;
		case 1://over player
			if(pos.x<-3)
				perk=1;
			if(pos.x>3)
				perk=-1;

			pos.x+=0.06f*perk;
			break;
		case 2:
			// Even and odd nums move in opposite phase: at tik2 0 the even sy is -1.4285 and the
			// odd one is about 1.43.
			if(num%2==0)
				sy=Mathf.Abs(pls.tik2)/35f-1.4285f;
			else
				sy=(100f-Mathf.Abs(pls.tik2))/35f-1.4285f;
			pos.z=-0.7f;
			pos.y=num*1.7f+pls.mobsmy[num]+pls.smy[num]+sy;
			break;}

		if(!pls.dead){
				if(GetComponent<Rigidbody2D>()!=null)
					GetComponent<Rigidbody2D>().MovePosition(pos);
				else
					transform.position=pos;
			if(TYPE==2){			
				pos.y=num*1.7f+pls.mobsmy[num]+pls.smy[num];
				pos.z=-0.6f;
				line.position=pos;
			}
		}
		}

	}
}
