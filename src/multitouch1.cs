using UnityEngine;

/// <summary>
/// Reads touches, the left mouse button and the arrow keys each frame and publishes the result
/// through the static accelG, deAccelG, gearG and angle fields.
/// </summary>
public class multitouch1 : MonoBehaviour {
	   public GUITexture Gbrake;
	   public GUITexture GDrivee;
	   public GUITexture Ggear;
	public bool DriveBackwards;
	public bool Drive;
	private int BTouchCount;
	public Vector2 size = new Vector2(128,128);
	private Vector2 pos = new Vector2(0,0);
	private bool Released=false;	// no touch or click was on the gear button last frame
	private bool gearHeld;
	public static bool accelG = false ;
 	public static  bool deAccelG  = false;
	public static  bool gearG = false;

	private Rect rect;		// hit area
	private Vector2 pivot;		// center of the hit area (pivot around which the wheel is rotated)
	public GUITexture texture;	//texture which basically represents the steering wheel
	private	bool rotating;
	private 	float initialMouseAngle;
	private	bool steertouch;

	public static  float angle;

	/// <summary>
	/// Tests one screen point against every button; a point inside several rects sets each of them.
	/// </summary>
	private void MovementControl(Vector2 position) {
		//Press Buttons
		if( GDrivee.GetScreenRect().Contains(position))
		{
			accelG = true;
			print("accelaration");
		}
		if(Gbrake.GetScreenRect().Contains(position))
		{ 
			deAccelG = true;
			print("deaccelaration");
		} 
		// Gear toggles once per press: on the first touch or click on it after a frame with none.
		if (Ggear.GetScreenRect().Contains(position))
		{
			if (gearG == false && Released)
			{
				gearG = true;
			}
			else if (gearG && Released)
			{
				gearG = false;
			}
			Released = false;
			gearHeld = true;
		}

		// steer bike
		if (rect.Contains(position))
		{
			steertouch = true;
			print ("steer touch"+ steertouch);
		}

	}

	// called first.
	void Start () {
		// Reset here because the static field keeps its value across scene loads.
		gearG = false;
		UpdateSettings();
		// Buttons are square and scale with width, e.g. 1280 px wide gives 106 px sides (integer
		// division).
		GDrivee.pixelInset = new Rect (0, 0, Screen.width/12, Screen.width/12 );
		Gbrake.pixelInset = new Rect (0, 0, Screen.width/12, Screen.width/12 );
		Ggear.pixelInset = new Rect (0, 0, Screen.width/12, Screen.width/12 );
	}

	// Recalculate the active area and pivot position
	void UpdateSettings()
	{
		// Wheel centre sits an eighth of the width in and half the height up, e.g. (160, 360) on
		// 1280x720.
		pos = new Vector2(Screen.width/8,Screen.height/2);

		rect = new Rect(pos.x - size.x*0.5f, pos.y - size.y*0.5f, size.x, size.y);
		pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
	}
		
	void OnGUI () {
		// Recomputed only in the editor so resizing the game view moves the hit area; builds keep
		// the Start values.
		if (Application.isEditor) {
			UpdateSettings();
		}

		// Rotate if we're rotating!
		if (steertouch == true) {
			// The matrix is restored before anything is drawn, so this rotation never changes what
			// appears.
			Matrix4x4 matrixBackup = GUI.matrix;
			GUIUtility.RotateAroundPivot(angle, pivot);
			GUI.matrix = matrixBackup;
		}

	
	}



	void Update(){
		print ("value of gear"+gearG);
		// Acceleration Controll for Button
		accelG = false;
		deAccelG = false;
		Released = !gearHeld;
		gearHeld = false;

		Input.multiTouchEnabled = true;
		for (int i = 0; i < Input.touchCount; i++) {
			MovementControl(Input.touches[i].position);
		}
		
		// Mouse input stands in for touch in the editor and on PC.
		if (Input.GetMouseButton(0)) {
			MovementControl(Input.mousePosition);
		}
		//keyboard / Mouse control
		//Keyboard[ PC ]
		if(Input.GetKey(KeyCode.UpArrow) )
		{
			accelG =true;
			print ("SpaceGotPressed");	
		}
		if(Input.GetKey(KeyCode.DownArrow))
			
		{
			deAccelG = true;
			print ("SpaceGotPressed");	
		}
		
	}
}
