using UnityEngine;
/// <summary>
/// Holds four text fields for other scripts to fill; it has no behaviour of its own.
/// </summary>
public class PosSC : MonoBehaviour 
{
	public TextMesh txt0;
	public TextMesh txt1;
	public TextMesh txt2;
	public TextMesh txt3;
	// Use this for initialization
	void Start () {	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
