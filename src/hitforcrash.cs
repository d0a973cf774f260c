/*
 * Sets the shared multitouch.bGotHit flag when a Truck-tagged object hits this one.
 */
using UnityEngine;

public class hitforcrash : MonoBehaviour {

	void OnCollisionEnter (Collision col){		
		if( col.gameObject.tag == "Truck")
		{
			multitouch.bGotHit = true;
		}
	}
}
