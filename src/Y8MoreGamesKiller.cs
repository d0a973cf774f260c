using UnityEngine;

public class Y8MoreGamesKiller : MonoBehaviour
{

    float timer = 10;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;

        // If the flag is set, the whole object hides at once. Otherwise, after 10 seconds only
        // this script stops and the object stays active.
        if (Y8Logo.disableLogo)
        {
            gameObject.SetActive(false);
        }
        else
        {
            if (timer < 0)
                this.enabled = false;
        }
    }
}
