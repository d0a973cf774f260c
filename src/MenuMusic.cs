/*
 * Keeps a single music object alive across scene loads, and silences it in scenes after index
 * four.
 */
using UnityEngine;

public class MenuMusic : MonoBehaviour {
    /// <summary>
    /// Static, so each later copy sees it set and destroys itself.
    /// </summary>
    static bool isRunning;
	void Start () {
        if(!isRunning)
             DontDestroyOnLoad(gameObject);
        else
            Destroy(gameObject);

        isRunning = true;
	}
	
	// Update is called once per frame
	void Update () {
        if(Application.loadedLevel > 4 && GetComponent<AudioSource>().volume == 1)
            GetComponent<AudioSource>().volume =0;
        else if (Application.loadedLevel <= 4 && GetComponent<AudioSource>().volume == 0)
            GetComponent<AudioSource>().volume = 1;
	}
}
