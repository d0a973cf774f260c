/*
 * Draws a steering wheel texture with the immediate-mode GUI and turns it by mouse drag around the
 * centre of its square hit area. The hit area is taken from the object's local position. The
 * resulting angle is kept in a static field so it is shared by all instances.
 */
using UnityEngine;

public class steering : MonoBehaviour {
	public Vector2 size = new Vector2(128,128);
	public static  float angle = 0;
	private Vector2 pos = new Vector2(0,0);
	
	private Rect rect;
	private Vector2 pivot;
	public Texture2D texture;
	private	bool rotating;
	private 	float initialMouseAngle;
	private	bool nowLerp;

	void Start () {
		UpdateSettings();
	}
	
	void UpdateSettings()
	{
		pos = new Vector2(transform.localPosition.x,transform.localPosition.y);

		rect = new Rect(pos.x - size.x*0.5f, pos.y - size.y*0.5f, size.x, size.y);
		pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
	}
		
	void OnGUI () {
		if (Application.isEditor) {
			UpdateSettings();
		}
		
		Vector2 mousePosition = Input.mousePosition;
		// The mouse y is flipped because Input.mousePosition counts up from the bottom, while GUI
		// rects count down from the top.
		mousePosition.y = Screen.height - mousePosition.y;

		if (Input.GetMouseButtonDown(0) == true && rect.Contains(mousePosition)) {
			Vector2 direction = mousePosition - pivot;
			// Subtracting the current angle stops a jump on grab. A press at 30° with the angle at
			// 0 stores 30°, so a drag to 75° gives an angle of 45.
			initialMouseAngle = Mathf.Atan2(direction.y, direction.x) - angle*Mathf.Deg2Rad;
			rotating = true;
		}
		else if (Input.GetMouseButton(0) == true && rotating) {
			Vector2 direction = mousePosition - pivot;
			angle = ( Mathf.Atan2(direction.y, direction.x) - initialMouseAngle) * Mathf.Rad2Deg;
			print ("value of angle"+angle);
		}
		else if (Input.GetMouseButtonUp(0)) {
			angle = 0.1f;
			rotating = false;
		}

			// The GUI matrix is saved and restored so that only the wheel is drawn rotated.
			Matrix4x4 matrixBackup = GUI.matrix;
			GUIUtility.RotateAroundPivot(angle, pivot);
			GUI.DrawTexture(rect, texture);
			GUI.matrix = matrixBackup;
	}



	void Update(){
	}
}
