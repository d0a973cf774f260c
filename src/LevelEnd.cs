/*
 * Loads the levelcomplete scene when an object tagged Truck collides.
 */
using UnityEngine;

public class LevelEnd : MonoBehaviour {

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Truck")
        {
            Application.LoadLevel("levelcomplete");
        }
    }
}
