using UnityEngine;

public class RotateTruck : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rotation is per frame, so speed follows frame rate: 0.8 degrees at 60 fps is 48 degrees
		// a second.
		this.transform.Rotate(new Vector3(0,0.8f,0));
	}
}
