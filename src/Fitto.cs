using UnityEngine;

public class Fitto : MonoBehaviour {

	public int TYPE;
	public float ax, ay;
	Vector3 pos = new Vector3(0f,0f,0f);
	// Use this for initialization
	void Start () {
		// The screen's top-right corner is converted to world space. TYPE 2 uses the bottom edge,
		// and TYPE 1 mirrors x about zero.
		pos.x = Screen.width ;
		pos.y = Screen.height;
		pos.z = 0f;

		if(TYPE == 2){
			pos.y = 0f;
		}

		pos = Camera.main.ScreenToWorldPoint(pos);
		if(TYPE == 1){
			pos.x *= -1f;
		}

		// ax and ay move the object in from that corner.
		pos.x -= ax;
		pos.y -= ay;
 pos.z = -3f;
		
		transform.position = pos;
	}
	
	// Update is called once per frame
	void Update () {

	}
}
