/*
 * Android share button: Start picks the title from TYPE (1 an invite, 2 adding the best score from
 * Global.max) and binds the Java share plugin and current activity; a mouse release sends the
 * title, and the title plus store link, to the plugin.
 */
using UnityEngine;
public class ShareSC : MonoBehaviour 
{
	void Start () 
	{
		max = Global.max;
		
			// Any TYPE other than 1 or 2 keeps the default title "Wary Jump".
			if (TYPE==1){tit=Global.lang["Wary Jump | GoPlay!"];}
			if (TYPE==2){tit=Global.lang["WaryJump | My new record"] + " " + max+" !";}
		sharePluginClass = new AndroidJavaClass("com.ari.tool.UnityAndroidTool");
		if (sharePluginClass == null){
			Debug.Log("sharePluginClass is null");
		}else{
			Debug.Log("sharePluginClass is not null");
		}
		unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		currActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
	}
	
	void Update () 
	{
	
	}
	
	public int TYPE;
	public static string url="https://play.google.com/store/apps/details?id=com.Brironix.WaryJump";
	string tit="Wary Jump";
	string img="http://waryjump.example/res/icons/ico0.png";
	
	int max;
	
	void OnMouseUp () 
	{
		CallShare(tit,string.Empty,tit + " " + url );
	}
	
  private static AndroidJavaClass sharePluginClass;
  private static AndroidJavaClass unityPlayer;
  private static AndroidJavaObject currActivity;
  
  
  /// <summary>
  /// The plugin class is static and set only in Start, so some ShareSC must have started before
  /// this is called.
  /// </summary>
  public static void CallShare(string handline,string subject,string text)
  {
	  sharePluginClass.CallStatic("share", handline,subject,text);
  }
}
