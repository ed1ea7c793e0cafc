/*
 * Opens the mobile VK share page when the mouse is released over the object, passing the store
 * link, title, description and image address as query parameters.
 */
using UnityEngine;
public class Share_VK : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public string ImageUrl = "http://waryjump.example/WaryJump/ico.png";
	public string ApplicationLink = "https://play.google.com/store/apps/details?id=com.Brironix.WaryJump";
    public string Title = "Wary Jump | Go play!";
    public string Description = "Описание2";

	void OnMouseUp () 
	{
		Application.OpenURL("http://m.vk.com/share.php?url=" + ApplicationLink + "&title=" + Title + "&description=" + Description + "&image=" + ImageUrl);
	}
}
