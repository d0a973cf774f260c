/*
 * Toggles all game audio between muted and playing and swaps the on and off indicators; bMute is
 * static, so the choice outlives the scene.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour
{

    public static bool bMute = false;

    public GameObject on;
    public GameObject off;

    // Use this for initialization
    void Start()
    {
        // Flipped here and flipped back in ChangeSound, so a muted state (true) becomes false and
        // then is muted again and applied.
        bMute = !bMute;
        ChangeSound();
    }

    public void ChangeSound()
    {

        if (!bMute)
        {
            bMute = true;
            AudioListener.volume = 0;
            AudioListener.pause = true;
            off.SetActive(true);
            on.SetActive(false);

        }
        else
        {
            bMute = false;
            AudioListener.volume = 1;
            AudioListener.pause = false;
            off.SetActive(false);
            on.SetActive(true);
        }


    }
}
