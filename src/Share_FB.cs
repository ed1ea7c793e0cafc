using UnityEngine;
public class Share_FB : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	string url="https://play.google.com/store/apps/details?id=com.Brironix.WaryJump";
	string tit="WaryJump|GoPlay!";
	string img="http://waryjump.example/WaryJump/ico.png";
	
	void OnMouseUp () 
	{
                             // The parameters are joined without URL encoding, so spaces or
                             // symbols in the title pass through unchanged.
                             Application.OpenURL("http://www.facebook.com/sharer.php?u="+url+"&t="+tit+"&src="+img);
	}
}
