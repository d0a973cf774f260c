/*
 * Drags this object with the mouse at its screen depth and stores in the static ishit, shared by
 * every Drag, whether it last touched truck or base (true) or platform (false).
 */
using UnityEngine;

public class Drag : MonoBehaviour {

	Vector3 point;
	Vector3 offsetval;
	GameObject obj;
	public static bool ishit=true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
			
		
	
	
	}
	void OnMouseDown() {
	
		
		point=Camera.main.WorldToScreenPoint(gameObject.transform.position);
		// Stores the cursor-to-object offset so the grab point stays under the cursor while
		// dragging.
		offsetval=gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,point.z));
		
	
	}
	void OnMouseDrag () {
		
		Vector3 drag=(new Vector3(Input.mousePosition.x,Input.mousePosition.y,point.z));
		
		Vector3 cor=Camera.main.ScreenToWorldPoint(drag);
		gameObject.transform.position=cor+offsetval;
	
	}
	void OnCollisionEnter (Collision col1)
	{
		
		if(col1.gameObject.name == "truck" || col1.gameObject.name == "base")
		{
			ishit=true;
		}
		if(col1.gameObject.name == "platform")
		{
			ishit=false;
		}
	
	}

}
