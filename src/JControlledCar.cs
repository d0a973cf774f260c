/*
 * Drives the player's car each physics step from input values that other scripts publish in static
 * fields. It turns the accelerate, brake, reverse and steering values into a steer and throttle
 * pair and passes them to the inherited HandleMotor. When automatic is on, it first chooses a gear
 * shift from the current gear, the throttle sign and the motor RPM. Each frame it also publishes
 * the driver marker's position and the car's rotation in static fields, and touching an object
 * named Destination loads the level-complete scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class JControlledCar : JCar
{
	bool isaccelarate;
	bool isbrake;
	float steeringangle;
	bool isreverse;
	public static int currentlevel = 1;
	static public bool levelfail;
	bool levelcomplete;
	string Gearvalue;
	public bool automatic = true; 
    	public float shiftDownRPM = 1500; 
    	public float shiftUpRPM = 2700;
	bool ispark=false;
	GameObject driver;
	public static Vector3 drivepos;
	public static Quaternion driverrotation;
	public static float timeseconds;
	string levelname;  // Name of the current level.

	//*****************Pause Menu*********************//
	GUITexture pausebg;
	public static bool gamepause = false;
	public GUIStyle pauseStyle;
	public GUITexture pausesymbol;
	public Texture2D camsymbol;

	private Vector3 pausePos = new Vector3(0.21f, 0.3f, 1.0f);
	//*************End Menu******************//
	
	//*****************StartGame*******************//
	public Texture2D startBtn;
	float xval;
	float xdashval;
	float ydashval;
	float zval;
	
	public static GameObject HelpPop;
	public GameObject haloR;
	public GameObject haloL;
	private bool obsOnTruck;
	private bool showStart;
	
	public static bool disableLoadDrag;
	private int tempCount = 0;
	
	private bool started = false;
	private GUIStyle startBtnStyle;
	private Texture2D startBtnTex;

	//*****************Start Game End*******************//
	void Awake()
	{           
		ispark=false;
		disableLoadDrag = false;
		levelname = Application.loadedLevelName;
		
		Debug.Log(levelname);
		startBtnTex=Resources.Load("startBtn") as Texture2D;
		GetComponent<Rigidbody>().isKinematic = false;

		disableLoadDrag = true;
		showStart = false;
		started = true;
	}
	void xfun(float buttonwidth,float buttonheight)
	{
		xval = (buttonwidth/buttonheight);
	}
	void xdashfun(float buttonwidth,float pageres,float minscreen)
	{
		xdashval = (buttonwidth * minscreen)/pageres;
	}
	void ydashfun(float minscreen,float xdashval)
	{
		ydashval = (minscreen/xdashval);
	}
	void zfun()
	{
		zval = xval*ydashval;
	}
	/// <summary>
	/// Calls the helpers in this order because each one reads fields set by the earlier ones. The
	/// result reduces to pageres/buttonheight: width 200, height 100, pageres 1024 and minscreen
	/// 768 give xval 2, xdashval 150, ydashval 5.12 and zval 10.24.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		xfun(buttonwidth,buttonheight);	
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.name=="Destination")
		{
            Application.LoadLevel("levelcomplete");
		}
	}

	void Update()
	{
			// The marker is looked up by name every frame. drivepos follows that object, but
			// driverrotation takes the car's own rotation.
			driver=GameObject.Find("Driverposition");
			drivepos =driver.transform.position;
			driverrotation=transform.rotation;
	}
	void FixedUpdate()
	{
		isaccelarate= multitouch.accelG;
		isbrake  = multitouch.deAccelG;
		steeringangle = steering.angle;
		isreverse=changetexture.swipegear;
		ispark=changetexture.park;
		timeseconds = -newsmoothfollow.roundedRestSeconds;

		// Turns the halos on only when haloR is inactive, so they are not re-enabled on every step
		// while reversing.
		if (isreverse && !haloR.activeSelf)
		{
			haloL.SetActive(true);
			haloR.SetActive(true);
		}
		else if (!isreverse)
		{
			haloL.SetActive(false);
			haloR.SetActive(false);
		}
		
		float steer = 0.0f;
		float throttle = 0.0f;
		// Unless accelerating, throttle stays 0 and drag is left unchanged.
		if(isaccelarate)
		{
			if (isreverse)
			{
				throttle= 2.5f;
				/*reverse*/
				GetComponent<Rigidbody>().drag = 0.5f;
			}
			else
			{
				GetComponent<Rigidbody>().drag = 0.5f;
				throttle = -3.0f;
			}
		}
		
		// An angle of 70 gives a steer of -1, and the clamp limits steer to about ±1.43 for angles
		// beyond ±100. Keyboard input replaces this value when the check below passes.
		steer= -(Mathf.Clamp(steeringangle, -100f, 100f)/70f);
		if (checkForActive == null || checkForActive.active)
		{ steer =Input.GetAxis("Horizontal");}
		if(automatic)
		{
        // Only the first matching condition calls a shift, so there is at most one shift call per
        // step.
        if (CurrentGear == 1 && throttle < 0)  
            ShiftDown();
        else if (CurrentGear == 0 && throttle > 0)  
            ShiftUp();
        else if (MotorRPM > shiftUpRPM && throttle > 0)  
            ShiftUp();
        else if (MotorRPM < shiftDownRPM && CurrentGear > 1)  {
            ShiftDown();
        }
		// In gear 0 the throttle sign flips, so forward -3 becomes 3 and reverse 2.5 becomes -2.5.
		if (CurrentGear == 0) throttle*=-1;
		}
		
		HandleMotor(steer, throttle, isbrake);
		if (showStart)
		{
			GetComponent<Rigidbody>().isKinematic = true;	
		}
	}
	
	public static void LevelFail(){
		Application.LoadLevel("levelfail");
	}
	private void checkLoads()
	{
		
	}
	void MovementControl(Vector2 position)
	{
	}
	
	/*
	 * Waits
	 */
	IEnumerator wait (float sec)
	{
		yield return new WaitForSeconds(sec);
	}
	void OnGUI ()
	{
		GUIStyle myStyle = new GUIStyle();
		myStyle.padding = new RectOffset(0,0,0,0);

	}

}
