/*
 * Opens a games portal with tracking parameters built from domainName and gameName, and hides
 * itself once the static disableLogo flag becomes true.
 */
using UnityEngine;

public class Y8Logo : MonoBehaviour {
	public const string gameName = "Uphill_3D";
	public static string domainName = string.Empty;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame. When the flag is true, y8image is shown and this object is
		// destroyed, so the swap happens only once.
		if(disableLogo){                                              
			y8image.SetActive(true);
			Destroy(gameObject);
		}
	}

	public void ClickMoreGames(){
		// domainName starts empty, so the source parameter is blank unless it is assigned first.
		Application.OpenURL("http://www.y8.com/?utm_source="+domainName+"&utm_medium=g_moregames&utm_campaign="+gameName);
	}
	
	public static bool disableLogo;
	public GameObject y8image;

	public void VisitSite(){
		Application.OpenURL("http://www.y8.com/?utm_source="+domainName+"&utm_medium=g_menulogo&utm_campaign="+gameName);
	}
		
	public void PreLoader(){
		Application.OpenURL("http://www.y8.com/?utm_source="+domainName+"&utm_medium=g_prelogo&utm_campaign="+gameName);
	}

	public void IDNet(){
		Application.OpenURL("https://www.id.net/");
	}
}
