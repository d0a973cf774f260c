/*
 * Rotates the object by y and z degrees every rendered frame.
 */
using UnityEngine;

public class carRevolveAnim : MonoBehaviour {
    public float z;
    public float y;

    void Update()
    {
        transform.Rotate(new Vector3(0, y,z));
    }
}
