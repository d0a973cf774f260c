using UnityEngine;

public class testFile : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Logs a line on every frame while this component is enabled.
		print ("this is jalteria test");
	}
}
