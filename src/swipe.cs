/*
 * Sizes and places the gear texture when the object wakes, and stores the pointer position when
 * this object is pressed and released.
 */
using UnityEngine;

public class swipe : MonoBehaviour {
			public	GUITexture gear;
	private	bool isclicked = false;
	private Vector2 pos1 ;
	private Vector2 pos2;
	private bool isdown = false,isright = false, isup = false;	
	
	void  Awake (){
		// The new y is the negative of the inset height set before this line, plus 0.1.
		gear.pixelInset= new Rect(0,-gear.pixelInset.height+0.1f,Screen.width/10,Screen.width/10);
	}
	
void  Update (){	
	
	
	
	
	if(pos1.y - pos2.y > 10){
		
	
	}
	
		if(pos1.y - pos2.y < -10){
	}}
	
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
