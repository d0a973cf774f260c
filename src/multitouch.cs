/*
 * Turns arrow keys and on-screen pedal buttons into static accelerate and brake flags for other
 * scripts to read, and drains a health bar when another script sets bGotHit. On the first visit to
 * LEVEL1 it also shows a help panel with time frozen until CloseHelp runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class multitouch : MonoBehaviour {
	public static bool accelG;
	public static bool deAccelG;
	public static bool gearG;
	GameObject gearsetup;
	public bool DriveBackwards;
	public bool Drive;
	public GUITexture camera;
	int BTouchCount;
	bool Released;
	public static GameObject controls;
	public RectTransform HPBar;
	float fHealth;
	float fDamage;
	public static bool bGotHit;
	public GameObject help;
	public static bool bDraw;
	public static bool helpDisplayed;
	float healthCooldown;

	void Start () 
	{
		gearG = false;
		fHealth = 1.0f;
		// One hit costs a fifth of full health.
		fDamage = fHealth / 5;
		controls = GameObject.Find ("PlayAreaButtons");
		if (Application.loadedLevelName == "LEVEL1" && helpDisplayed == false)
		{
			StartCoroutine (DisplayHelp ());
		}
		else
		{
			bDraw = true;
		}
		accelG = false;
		deAccelG = false;
	}

	IEnumerator DisplayHelp()
	{
		// Waits until the first frame has rendered before showing help and stopping time.
		yield return new WaitForEndOfFrame ();
		help.SetActive (true);
		Time.timeScale = 0.0f;
		bDraw = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Input.multiTouchEnabled = true;

		// The keys act on their edges, so the on-screen pedals hold the flags between them.
		if(Input.GetKeyDown(KeyCode.UpArrow))
		{
			accelG = true;
		}
		else if(Input.GetKeyUp(KeyCode.UpArrow))
		{
			accelG = false;
		}
		
		if(Input.GetKeyDown(KeyCode.DownArrow))
		{
			deAccelG = true;
		}
		else if(Input.GetKeyUp(KeyCode.DownArrow))
		{
			deAccelG = false;
		}

		// While the cooldown runs, bGotHit stays set, so a hit is applied once the cooldown ends
		// rather than dropped.
		if (bGotHit && healthCooldown <= 0.0f)
		{
			fHealth -= fDamage;
			HPBar.localScale = new Vector3 (fHealth, 1.0f, 1.0f);
			// Health goes 1.0, 0.8, 0.6, 0.4, 0.2, then about 0, so the fifth applied hit fails
			// the level.
			if(fHealth <= 0.1)
			{
				Application.LoadLevel("levelfail");
			}
			bGotHit = false;
			healthCooldown = 1.0f;
		}
		else
		{
			if(healthCooldown > 0.0f)
			{
				healthCooldown-=Time.deltaTime;
			}
		}
	}

	public void AccelButtonUp()
	{
		accelG = false;
	}
	
	public void AccelButtonDown()
	{
		accelG = true;
	}
	
	public void BrkButtonUp()
	{
		deAccelG = false;
	}
	
	public void BrkButtonDown()
	{
		deAccelG = true;
	}

	public void CloseHelp()
	{
		help.SetActive (false);
		Time.timeScale = 1.0f;
		bDraw = true;
		// This flag is static and outlives a scene reload, so replaying LEVEL1 skips the help.
		helpDisplayed = true;
	}
}
