/*
 * Spawns the chosen truck prefab at a marker and moves this camera around it in one of three
 * views, which the C key cycles. Start loads the prefab named by selectedBikeData.selectedbike,
 * places it at the Playerpos object and follows its first child. FixedUpdate then calls the Cam
 * method for the current view, with SmoothLookAt after the first and third. A start-up coroutine
 * fades a help popup in and out, and OnGUI formats a countdown measured from the static startTime
 * into minutes and seconds.
 */
using UnityEngine;
using System.Collections;

public class newsmoothfollow : MonoBehaviour {
	public static int totalLoadCount;
	public Transform Player1;
	public Vector3 relCameraPos;
	float relCameraPosMag;
	Vector3 newPos;
	public static bool isnotReset = true;
	private int camview;
	public Vector3 camview1;
	private Vector3 driverposition;
	private Quaternion driverot;
	private GUITexture drivertex;
	private GameObject truck;
	private string selectedtruck;
	private GameObject playerpos;
	public string[] loads;
	private float distance = 17.0f;
	private float height = 32.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public float smooth1 = 6.0f;
	GUIStyle myStyle= new GUIStyle();
	public static float startTime;
	public static float restSeconds;
	public static int roundedRestSeconds;
 	 private int displaySeconds;
 	 private int displayMinutes;
 	 private int countDownSeconds;
 	 private string text;
 	 private Font myFont;
	
	// Use this for initialization

	void  Start (){
		// View 3 is the chase camera, and SwitchCam steps through 3, 2, 1 and back to 3.
		camview=3;
		// smooth1 is lowered to 1.2 until this wait ends, then restored to 6.
		StartCoroutine(wait(0f));
		ResetTimer();
		drivertex= GameObject.Find("driver").GetComponent<GUITexture>();
		drivertex.pixelInset= new Rect(0,0,Screen.width,Screen.height);
		// The full-screen driver overlay starts hidden and is shown only in view 2.
		drivertex.gameObject.SetActive(false);
		playerpos = GameObject.Find("Playerpos");
		
		selectedtruck=selectedBikeData.selectedbike;
		
		// With no selection stored in the static field, the prefab named truck1 is loaded from a
		// Resources folder.
		if(selectedtruck==null){
			selectedtruck="truck1";
		}
		
		truck = Instantiate(Resources.Load(selectedtruck)) as GameObject;
		truck.transform.position = playerpos.transform.position;
		truck.transform.rotation = playerpos.transform.rotation;
		Player1= truck.transform.GetChild(0);
		LevelFailScript_Ram.resetLevel = Application.loadedLevelName;
	}
	
	IEnumerator  wait ( float sec  ){
		smooth1=1.2f;
		yield return new WaitForSeconds(sec);
		smooth1=6.0f;
		
		// The help popup fades in only when JControlledCar.HelpPop is set, and waitToRemoveHelp
		// fades it back out 5 seconds later.
		if(JControlledCar.HelpPop){
			iTween.FadeTo(JControlledCar.HelpPop.gameObject,iTween.Hash("alpha",1,"time",1,"delay",0.2,"easetype","easeincubic"));
		StartCoroutine(waitToRemoveHelp());
		}
	}
	
	
	IEnumerator waitToRemoveHelp(){
		
		yield return new WaitForSeconds(5.0f);
		iTween.FadeTo(JControlledCar.HelpPop.gameObject,iTween.Hash("alpha",0,"time",1,"delay",0.2,"easetype","easeincubic"));
		
	}
	
	
	void  Update (){
		
		if(Input.GetKeyDown(KeyCode.C)){
			SwitchCam();
		}	
	}
	
	
		void  FixedUpdate (){
		// The Driverposition child is looked up on every fixed step, so the prefab must contain a
		// direct child of that name.
		driverposition = truck.transform.FindChild("Driverposition").position;
		driverot = truck.transform.FindChild("Driverposition").rotation;
		
		// Inside FixedUpdate, Time.deltaTime equals the fixed step. With rotationDamping 3 and a
		// 0.02 s step, each call closes 6% of the gap to the wanted yaw and height.
		if(camview==1){
			Cam1();
			SmoothLookAt();
			drivertex.gameObject.SetActive(false);
			GetComponent<Camera>().fieldOfView=60;
		}
		else if(camview==2){
			// Cam2 sets the rotation with LookAt, then its position is replaced by a fixed world
			// offset from the driver seat, and the driver overlay covers the screen.
			Cam2();
			drivertex.gameObject.SetActive(true);
			camview1=driverposition;
			transform.position=driverposition+new Vector3(0.0f,1.0f,2.8f);
			GetComponent<Camera>().fieldOfView=60;
		}
		else{
			// SmoothLookAt runs after Cam3, so it blends from the LookAt rotation toward a point
			// 10 units along world z from the target.
			Cam3();
			SmoothLookAt();
			drivertex.gameObject.SetActive(false);
			GetComponent<Camera>().fieldOfView=60;
		}
		
		Vector3 target1 = Player1.position + relCameraPos;
		Vector3 target2 = Player1.position + Vector3.up * relCameraPosMag;
			
		Vector3[] checkPoints = new Vector3[5];
		checkPoints[0] = target1;
		checkPoints[1] = Vector3.Lerp(target1,target2,0.25f);
		checkPoints[2] = Vector3.Lerp(target1,target2,0.5f);
		checkPoints[3] = Vector3.Lerp(target1,target2,0.75f);
		checkPoints[4] = target2;
		
		for(int i=0;i<checkPoints.Length;i++){		
			if(ViewingPosCheck(checkPoints[i]))
				break;
	      	}
	}
	
	bool ViewingPosCheck (Vector3 checkPos){
		newPos=checkPos;
		
		return true;
	}
	
	

	
	
	
	void SmoothLookAt (){
		// The look point is offset along world z, not along the truck's heading, so it does not
		// turn with the truck.
		Vector3 relPlayerPosition = new Vector3(Player1.position.x, Player1.position.y, Player1.position.z+10);
		Vector3 lookDirection = relPlayerPosition - transform.position;
		Quaternion rot = Quaternion.LookRotation(lookDirection, Vector3.up);
		transform.rotation = Quaternion.Lerp(transform.rotation, rot, smooth1 * Time.deltaTime);	
	}
	
	

	void  OnGUI (){
		myStyle.font = myFont;
 	 	myStyle.normal.textColor = Color.white;
  		myStyle.fontSize= 20;


  		// restSeconds is countDownSeconds minus the time since startTime. CeilToInt and Abs then
  		// produce the digits, so -75.3 becomes -75 and formats as 01:15.
  		float t = Time.time - startTime;
		
 		 restSeconds= countDownSeconds-t;
		if(restSeconds==60f){

print("One Minute Left");
}
 	 	if(restSeconds==0f)
  		{

 	 	}
 	 	roundedRestSeconds = Mathf.CeilToInt(restSeconds);
 	 	displaySeconds = System.Math.Abs(roundedRestSeconds % 60);
 	 	displayMinutes = System.Math.Abs(roundedRestSeconds / 60);
   		text= string.Format("{0:00}:{1:00}",displayMinutes,displaySeconds);
		
	} 
	
	/// <summary>
	/// Restarts the countdown by storing the current time. startTime is static, so every instance
	/// shares it.
	/// </summary>
	public static void  ResetTimer (){
		startTime=Time.time;
	}
	
	void  Cam3 (){
		if(!Player1){
			return;
		}
		// Chase view: aims 5 degrees past the truck's yaw and 32 units above it, and sits 17 units
		// behind along the smoothed yaw. It then drops 0.4 and shifts 1 unit along world z.
		float wantedRotationAngle = Player1.eulerAngles.y+5;
		float wantedHeight = Player1.position.y+height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

		transform.position = Player1.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x, currentHeight-0.4f, transform.position.z + 1);

		transform.LookAt(Player1);
	}

	void  Cam2 (){
		if(!Player1){
			return;
		}
		float wantedRotationAngle = Player1.eulerAngles.y+5;
		float wantedHeight = Player1.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

		transform.position = Player1.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

		transform.LookAt(Player1);
	}
		
		void  Cam1 (){
		if(!Player1){
			return;
		}

		// The yaw target is 100 degrees off the truck's heading and the height target is 40 units
		// up. This places the camera beside and well above the truck rather than behind it.
		float wantedRotationAngle = Player1.eulerAngles.y-100;
		float wantedHeight = Player1.position.y+40;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

		transform.position = Player1.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

		transform.LookAt(Player1);
	}
	
	
	public void  SwitchCam (){
		if(camview>1){
			camview--;
			
		}
		else{
			camview=3;
		}
	
	
	}
}
