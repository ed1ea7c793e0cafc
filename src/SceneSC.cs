using UnityEngine;

/// <summary>
/// A button that loads the scene named in level; left empty, it goes back to Global.backLevel.
/// </summary>
public class SceneSC : MonoBehaviour {

	public string level;

	void OnMouseUp(){
		if(string.IsNullOrEmpty(level))
			Application.LoadLevel(Global.backLevel);
		else
			Application.LoadLevel(level);
	}
}
