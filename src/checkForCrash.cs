/*
 * Loads the levelfail scene when this object hits anything except carryobject or Truck-tagged
 * objects.
 */
using UnityEngine;

public class checkForCrash : MonoBehaviour {

	void OnCollisionEnter (Collision col){		
		if(col.gameObject.name!="carryobject" && col.gameObject.tag != "Truck")
		{
			Application.LoadLevel("levelfail");
		}
	}
}
