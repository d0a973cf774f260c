/*
 * Builds an animated settings screen and handles two of its buttons. Start looks up each
 * GUITexture by scene object name, sizes it from the screen width, then fades and slides the
 * pieces in on a staggered timer. Each frame the left mouse button is held down, Update passes the
 * pointer position to MovementControl. MovementControl clears saved preferences when the pointer
 * is over the reset button, and returns to the "Menu" scene when it is over the home button.
 */
using UnityEngine;

public class settings : MonoBehaviour {

	private GUITexture settingsBg;
	private GUITexture production;
	private GUITexture title;
	private GUITexture twit;
	private GUITexture mGamesBtn;
	private GUITexture bribeviaLog;
	private GUITexture achivements;
	private GUITexture google;
	private GUITexture copyright;
	private GUITexture LCTitle;
	private GUITexture web;
	private GUITexture resetbutton;
	private GUITexture ShareonFB;
	private GUITexture homebtn;
	private GUITexture twitterbtn;
	private GUITexture stuntmania;
	private GUITexture mute;
	private string nextLevel;
	public GUITexture tex1 ;

	public Color selectedOverColor;
	private int increment;
	public Font myFont;

	/// <summary>
	/// These are viewport fractions from 0 to 1. Only the y values of the title and the six sliding
	/// buttons are used, as the slide targets in Start.
	/// </summary>
	private Vector3 _titlePos= new Vector3(0.43f,0.68f,1f);
	private Vector3 _settingsPos= new Vector3(0.28f,0.12f,0f);
	private Vector3 _mGamesPos= new Vector3(0.64f,0.13f,0f);
	private Vector3 _stuntmaniaPos = new Vector3 (0.3f,0.49f,1);
	private Vector3 _lBoardPos= new Vector3(0.3f,0.12f,1f);
	private Vector3 _googlePos = new Vector3(0.21f,0.55f,1f);
	private Vector3 _fbPos= new Vector3(0.21f,0.63f,1f);
	private Vector3 _LCTitlePos= new Vector3(0.33f,0.8f,1f);
	private Vector3 _mutePos= new Vector3(0.4f,0.13f,1f);
	private Vector3 _webPos = new Vector3(0.3f,0.38f,1f);
	private Vector3 _resetButtonPos= new Vector3(0.28f,0.13f,1f);
	private Vector3 _homeBtnPos= new Vector3(0.52f,0.13f,1f);
	private Vector3 _FbPos= new Vector3(0.21f,0.63f,1f);
	private Vector3 _twitPos= new Vector3(0.21f,0.47f,1f);
	private Vector3 _productPos = new Vector3(0.52f,0.58f,1f);
	private Vector3 _copyPos= new Vector3(0.4f,0.3f,1f);
	private Vector3 _bribeviaPos= new Vector3(0.458f,0.34f,1f);

	
	void Start()
	{
		// If any named object is missing from the scene, Find returns null and the GetComponent
		// call on that line throws, which ends the rest of Start.
		settingsBg = GameObject.Find("settingsBG").GetComponent<GUITexture>();
		settingsBg.pixelInset = new Rect(0,0, Screen.width, Screen.height);
		
		production = GameObject.Find("production").GetComponent<GUITexture>();
		// Sizes are fractions of Screen.width, so each element keeps its shape on any screen. With
		// integer divisors the division is done in ints before the Rect is built: at width 1280,
		// Screen.width/18 gives 71, not 71.1. Divisors such as 6.5f divide in floats instead.
		production.pixelInset = new Rect (0,0,Screen.width/6.5f , Screen.width/20); 
		
		mGamesBtn = GameObject.Find("Mgames").GetComponent<GUITexture>();
		mGamesBtn.pixelInset = new Rect (0,0,Screen.width/10 , Screen.width/18); 
		
		title = GameObject.Find("settingsTitle").GetComponent<GUITexture>();
		title.pixelInset = new Rect (0,0,Screen.width/3f , Screen.width/8.5f); 

		bribeviaLog = GameObject.Find("timuzlogo").GetComponent<GUITexture>();
		bribeviaLog.pixelInset = new Rect (0,0,Screen.width/3.8f , Screen.width/10); 
		
		stuntmania  = GameObject.Find("stuntmania").GetComponent<GUITexture>();
		stuntmania.pixelInset = new Rect (0,0,Screen.width/6 , Screen.width/8); 
		
		google  = GameObject.Find("G+").GetComponent<GUITexture>();
		google.pixelInset = new Rect (0,0,Screen.width/20 , Screen.width/20); 


		web  = GameObject.Find("web").GetComponent<GUITexture>();
		web.pixelInset = new Rect (0,0,Screen.width/9f , Screen.width/28f); 
	
		mute  = GameObject.Find("mute").GetComponent<GUITexture>();
		mute.pixelInset = new Rect (0,0,Screen.width/10 , Screen.width/18); 
		
		copyright  = GameObject.Find("copyright").GetComponent<GUITexture>();
		copyright.pixelInset = new Rect (0,0,Screen.width/4 , Screen.width/60); 
		
		resetbutton = GameObject.Find("reset").GetComponent<GUITexture>();
		resetbutton.pixelInset = new Rect (0,0,Screen.width/10 , Screen.width/18); 
		
		ShareonFB = GameObject.Find("FB").GetComponent<GUITexture>();
		ShareonFB.pixelInset = new Rect (0,0,Screen.width/20 , Screen.width/20); 
		
		homebtn = GameObject.Find("home").GetComponent<GUITexture>();
		homebtn.pixelInset = new Rect (0,0,Screen.width/10 , Screen.width/18); 
		
		twit = GameObject.Find("twitter").GetComponent<GUITexture>();
		twit.pixelInset = new Rect (0,0,Screen.width/20 , Screen.width/20); 
		
		
		
		//Doing the animation...//
		iTween.FadeTo(settingsBg.gameObject, iTween.Hash("alpha",1,"time", .5, "delay",0, "easetype","easeincubic"));
		// The title fade and its slide share a 0.5 second delay. The slide uses an elastic ease,
		// so the title overshoots and settles at _titlePos.y.
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha",1,"time", .5, "delay",.5, "easetype","easeincubic"));
		iTween.MoveTo(title.gameObject, iTween.Hash("y",_titlePos.y,"time",1,"delay",0.5,"easetype","easeOutElastic"));
		
		iTween.FadeTo(stuntmania.gameObject, iTween.Hash("alpha",1,"time", .5, "delay",.8, "easetype","easeincubic"));
		iTween.FadeTo(production.gameObject, iTween.Hash("alpha",1,"time", .5, "delay",1, "easetype","easeincubic"));
		iTween.FadeTo(bribeviaLog.gameObject, iTween.Hash("alpha",1,"time", .5, "delay",1.2, "easetype","easeincubic"));
		iTween.FadeTo(copyright.gameObject, iTween.Hash("alpha",1,"time", .5, "delay",1.4, "easetype","easeincubic"));
		iTween.FadeTo(web.gameObject, iTween.Hash("alpha",1,"time", .5, "delay",1.8, "easetype","easeincubic"));
		
		
		// Only y is animated, so each button keeps its x position. The buttons start sliding at 2
		// seconds and each starts 0.1 to 0.2 seconds after the one before, ending with the last at
		// 3.1 seconds.
		iTween.MoveTo(resetbutton.gameObject, iTween.Hash("y",_resetButtonPos.y,"time",1,"delay",2,"easetype","easeOutElastic"));
		iTween.MoveTo(mute.gameObject, iTween.Hash("y",_mutePos.y,"time",1,"delay",2.2,"easetype","easeOutElastic"));
		iTween.MoveTo(homebtn.gameObject, iTween.Hash("y",_homeBtnPos.y,"time",1,"delay",2.4,"easetype","easeOutElastic"));
		iTween.MoveTo(mGamesBtn.gameObject, iTween.Hash("y",_mGamesPos.y,"time",1,"delay",2.6,"easetype","easeOutElastic"));
		iTween.MoveTo(ShareonFB.gameObject, iTween.Hash("y",_fbPos.y,"time",1,"delay",2.7,"easetype","easeOutElastic"));
		iTween.MoveTo(google.gameObject, iTween.Hash("y",_googlePos.y,"time",1,"delay",2.9,"easetype","easeOutElastic"));
		iTween.MoveTo(twit.gameObject, iTween.Hash("y",_twitPos.y,"time",1,"delay",3.1,"easetype","easeOutElastic"));
		
		
		
		
		
	}//start methos ends here..
	
	void Update () 
	{
		// GetMouseButton stays true for every frame the button is held, not just the first, so
		// MovementControl runs repeatedly during one press.
		if (Input.GetMouseButton(0))
		{
			MovementControl(Input.mousePosition);
		}

	}//update function ends here..
	void MovementControl(Vector2 position)
	{
		//Press Buttons
		if( resetbutton.GetScreenRect().Contains(position) )
		{
			// This deletes every saved PlayerPrefs key, and Save writes that to disk at once.
			// While the pointer is held on the button, this repeats every frame.
			PlayerPrefs.DeleteAll();
			PlayerPrefs.Save();
		}
		if( homebtn.GetScreenRect().Contains(position) )
		{
			// The tint is set just before the scene load, so it only shows if the load is not
			// immediate.
			homebtn.GetComponent<GUITexture>().color=selectedOverColor;

			Application.LoadLevel("Menu");
			
		}
	}
}//class ends here..
