/*
 * Builds the settings screen from named GUI textures and handles taps on it. Start sizes each
 * texture as a fraction of the screen, places most of them off-screen in viewport coordinates and
 * slides them in with staggered iTween moves. The mute flag decides which sound icon comes in.
 * Update hit-tests the icons only on the frame the left button goes down.
 */
using UnityEngine;

public class settingsScript_Ram : MonoBehaviour {
	private GUITexture background;
	private GUITexture bgframe;
	private GUITexture title_sett;
	private GUITexture soundicon_title;
	private GUITexture reset_title;
	private GUITexture backbtn;
	private GUITexture resetbtn;
	private GUITexture soundofficon;
	private GUITexture soundonicon;
	private GUITexture ratebtnn;
	// Use this for initialization
	void  Start (){
		background = GameObject.Find("Background").GetComponent<GUITexture>();
		background.pixelInset= new Rect(0,0,Screen.width,Screen.height);
		
		bgframe = GameObject.Find("bgframe").GetComponent<GUITexture>();
		bgframe.pixelInset= new Rect(0,0,Screen.width*0.85f,Screen.height*0.85f);
		// Positions are in viewport units, 0 to 1 across the screen, so x 0.07 with a width of
		// 0.85 of the screen leaves 0.08 free on the right.
		bgframe.transform.position= new Vector3(0.07f,0.07f,0.1f);
		
		// Scaling the transform to zero leaves the texture's size set by pixelInset alone.
		iTween.ScaleTo(bgframe.gameObject,iTween.Hash("x",0,"y",0,"time",1f,"easeType","easeOutBack"));
		
		title_sett = GameObject.Find("settings_title").GetComponent<GUITexture>();
		title_sett.pixelInset= new Rect(0,0,Screen.width*0.29f,Screen.height*0.15f);
		title_sett.transform.position = new Vector3(0.35f,0.85f, 0.2f);
		
		
		backbtn = GameObject.Find("backbtn").GetComponent<GUITexture>();
		backbtn.pixelInset= new Rect(0,0,Screen.width*0.15f,Screen.width*0.09f);
		// The back button starts below the screen at y -1.02 and rises to 0.02 after 1.2 s, the
		// last item to arrive.
		backbtn.transform.position= new Vector3(0.42f,-1.02f,0.2f);
		iTween.MoveTo(backbtn.gameObject,iTween.Hash("y",0.02f,"delay",1.2,"easeType","easeOutBack"));
		
		ratebtnn = GameObject.Find("rate_btn").GetComponent<GUITexture>();
		ratebtnn.pixelInset= new Rect(0,0,Screen.width*0.15f,Screen.height*0.15f);
		ratebtnn.transform.position= new Vector3(.86f,-1,0.4f);
		iTween.MoveTo(ratebtnn.gameObject,iTween.Hash("y",0.87,"delay",1f,"time",0.5f));
		
		reset_title = GameObject.Find("resettext_title").GetComponent<GUITexture>();
		reset_title.pixelInset= new Rect(0,0,Screen.width*0.22f,Screen.width*0.058f);
		reset_title.transform.position= new Vector3(-1.1f,0.25f,0.2f);
		iTween.MoveTo(reset_title.gameObject,iTween.Hash("x",0.15f,"delay",0.9f,"easeType","easeOutBack"));
		
		resetbtn = GameObject.Find("reseticoinbtn").GetComponent<GUITexture>();
		resetbtn.pixelInset= new Rect(0,0,Screen.width*0.1f,Screen.width*0.1f);
		resetbtn.transform.position= new Vector3(-1.16f,0.45f,0.2f);
		iTween.MoveTo(resetbtn.gameObject,iTween.Hash("x",0.2f,"delay",0.9f,"easeType","easeOutBack"));
		
		
		soundicon_title = GameObject.Find("sounonoff").GetComponent<GUITexture>();
		soundicon_title.pixelInset= new Rect(0,0,Screen.width*0.22f,Screen.width*0.07f);
		soundicon_title.transform.position= new Vector3(-1.1f,0.25f,0.2f);
		iTween.MoveTo(soundicon_title.gameObject,iTween.Hash("x",0.63f,"delay",1f,"easeType","easeOutBack"));
		soundofficon = GameObject.Find("soundoff_icon").GetComponent<GUITexture>();
		soundofficon.pixelInset= new Rect(0,0,Screen.width*0.1f,Screen.width*0.1f);
		soundofficon.transform.position= new Vector3(-1.16f,0.45f,0.2f);
		// When muted, the off icon slides in to x 0.7. Otherwise it is sent to -1.16, which keeps
		// it off-screen.
		if(SoundControl.bMute)
			iTween.MoveTo(soundofficon.gameObject,iTween.Hash("x",0.7f,"delay",1f,"easeType","easeOutBack"));
		else
			iTween.MoveTo(soundofficon.gameObject,iTween.Hash("x",-1.16f,"delay",1f,"easeType","easeOutBack"));
		
		soundonicon = GameObject.Find("soundon").GetComponent<GUITexture>();
		soundonicon.pixelInset= new Rect(0,0,Screen.width*0.1f,Screen.width*0.1f);
		soundonicon.transform.position= new Vector3(-1.56f,0.6f,0.2f);
		// When muted, the "soundon" icon goes to -0.56, off-screen. When unmuted, it comes in to
		// 0.16.
		if(SoundControl.bMute)
			iTween.MoveTo(soundonicon.gameObject,iTween.Hash("x",-0.56f,"delay",1f,"easeType","easeOutBack"));
		else
			iTween.MoveTo(soundonicon.gameObject,iTween.Hash("x",0.16f,"delay",1f,"easeType","easeOutBack"));
	}
	
	// Update is called once per frame
	void  Update (){
		
		if(Input.GetMouseButtonDown(0)){
		// The else-if means one press toggles at most one sound icon. The two icons swap places:
		// the tapped icon leaves to x -0.56 and the other takes its spot at 0.7, 0.45.
		if(soundofficon.GetScreenRect().Contains(Input.mousePosition)){
				soundofficon.transform.position=new Vector3(-0.56f,0.6f,0.2f);
				soundonicon.transform.position=new Vector3(0.7f,0.45f,0.2f);
				// SoundControl.bMute is static and AudioListener.volume is global, so the choice
				// carries into later scenes.
				SoundControl.bMute=false;
				AudioListener.volume=1;
			}
		else if(soundonicon.GetScreenRect().Contains(Input.mousePosition)){
				soundofficon.transform.position=new Vector3(0.7f,0.45f,0.2f);
				soundonicon.transform.position=new Vector3(-0.56f,0.6f,0.2f);
				SoundControl.bMute=true;
				AudioListener.volume=0;
		}
		// The back, reset and rate checks sit outside the else-if, so each is tested on every
		// press, even one that also hit a sound icon.
		if(backbtn.GetScreenRect().Contains(Input.mousePosition)){
			Application.LoadLevel("Menu");
			
		}
		if(resetbtn.GetScreenRect().Contains(Input.mousePosition))
		{
			// Clears every saved key, including the mc_unlocks count read by the level-select
			// screen, so afterwards only level 1 can be opened. Save writes the deletion at once.
			PlayerPrefs.DeleteAll();
			PlayerPrefs.Save();
		}
		if(ratebtnn.GetScreenRect().Contains(Input.mousePosition)){
		Application.OpenURL ("");
		}
		}

		
	}
}
