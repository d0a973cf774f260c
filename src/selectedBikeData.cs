/*
 * Holds the selected bike name and level number in static fields.
 */
using UnityEngine;

public class selectedBikeData : MonoBehaviour {
	
	
	public static string selectedbike;
	
	public static int levelToLoad = 1;
	void Start () 
	{
	}

}
