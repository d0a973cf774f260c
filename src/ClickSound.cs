/*
 * Plays this object's AudioSource when called, unless SoundControl.bMute is true.
 */
using UnityEngine;

public class ClickSound : MonoBehaviour 
{
    public void PlayClickSound()
    {
        if(!SoundControl.bMute)
            GetComponent<AudioSource>().Play();
    }
}
