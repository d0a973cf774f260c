/*
 * Sizes the gear and gearset textures from screen width at start, then turns a vertical drag over
 * this object into the static swipegear flag, which holds until the next drag.
 */
using UnityEngine;

public class changetexture : MonoBehaviour {
	public	GUITexture gear;
	public	GUITexture gearset;
	private	bool isclicked = false;
	private Vector2 pos1 ;
	private Vector2 pos2;
	private bool isdown = false,isright = false, isup = false;
	public static bool swipegear;
	public static bool park;
	// Use this for initialization
	void  Start (){
		gearset.pixelInset= new Rect(0,0,Screen.width/7,Screen.width/5.5f);
		gear.pixelInset= new Rect(gearset.pixelInset.x,-gearset.pixelInset.height/500,Screen.width/15,Screen.width/15);
		swipegear=true;
	park=false;
	}
	
void  Update (){	
	
	// Screen y grows upward, so a downward drag of more than 10 pixels sets swipegear. A press
	// sets pos2 equal to pos1, so nothing changes until release.
	if(pos1.y - pos2.y > 10){
		swipegear=true;
	}
	
		if(pos1.y - pos2.y < -10){
		swipegear=false;
	}print("park"+park);}
	
	void  OnMouseDown (){
	isclicked=true;
	pos1=Input.mousePosition;
	pos2=Input.mousePosition;
	}
	void  OnMouseUp (){
		isclicked=false;
		pos2=Input.mousePosition;
	
	}
}
