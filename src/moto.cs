/*
 * Drives a two-wheeled vehicle with WheelColliders. Update turns the input axes into rear motor
 * torque and front steering. It also derives a speed figure that shrinks the steering limit as
 * speed grows. FixedUpdate sets angular drag from speed and lets W, S, A and D apply torque while
 * a wheel is off the ground. It also places and spins both wheel meshes from downward raycasts.
 * SteerAngle is shared: Update applies it before updating it, so each frame steers with the
 * previous frame's limit.
 */
using UnityEngine;

public class moto : MonoBehaviour {

    public Transform CoM;
    private float CurSpeed;
    private float MaxSpeed = 400;
    private float MinSpeed = 0;

    private int CurGear;
    private int[] Gears = new int[] { 15, 30, 60, 120, 240, 350, 400 };
    public WheelCollider WheelF; // front wheels
    public WheelCollider WheelR; // rear wheels
    public Transform WFmesh; // front wheel mesh
    public Transform WRmesh; // rear wheel mesh
    /// <summary>
    /// Scaled by the Vertical axis, so the rear wheel gets between -500 and 500.
    /// </summary>
    private float Torque = 500;
    private float MaxTorque = 1000;
    private float Freno = -20;
    /// <summary>
    /// Starts at 0, so steering has no effect until Update first sets it.
    /// </summary>
    private float SteerAngle;
    private float RotVal1;
    private float RotVal2;

    void OnGUI()
    {
    }

    void Start()
    {

        // Lowers the automatically computed center of mass by 0.5 units.
        GetComponent<Rigidbody>().centerOfMass += new Vector3(0, -0.5f, 0);
    }


    void FixedUpdate()
    {
        // Spin if the wheels aren't on the ground
        if (CurSpeed > 50 && WheelF.isGrounded == true)
        {
            // Drag changes only above speed 50: 8 with the front wheel grounded and 3 without; at
            // or below 50 it keeps its last value.
            GetComponent<Rigidbody>().angularDrag = 8;
        }
        else if (CurSpeed > 50 && WheelF.isGrounded == false)
        {
            GetComponent<Rigidbody>().angularDrag = 3;
        }

        // Air control applies while either wheel is off the ground.
        if (WheelF.isGrounded == false || WheelR.isGrounded == false)
        {

            if (Input.GetKey(KeyCode.W))
            {
                GetComponent<Rigidbody>().AddRelativeTorque(Vector3.right * 1500 * Input.GetAxis("Vertical"));
            }
            if (Input.GetKey(KeyCode.S))
            {
                // S makes Vertical negative, so left * -1500 * -1 gives 1500 about -x, pitching
                // opposite to W.
                GetComponent<Rigidbody>().AddRelativeTorque(Vector3.left * -1500 * Input.GetAxis("Vertical"));
            }

            if (Input.GetKey(KeyCode.D))
            {
                GetComponent<Rigidbody>().AddRelativeTorque(Vector3.back * 550 * Input.GetAxis("Horizontal"));
            }
            if (Input.GetKey(KeyCode.A) == true)
            {
                // Likewise A gives forward * 550, the opposite roll to D.
                GetComponent<Rigidbody>().AddRelativeTorque(Vector3.forward * -550 * Input.GetAxis("Horizontal"));
            }


        }

        RaycastHit hit;
        Vector3 wheelPosition;

        wheelPosition = WheelF.transform.TransformPoint(WheelF.center);

        // The ray spans suspension travel plus radius. On a hit the mesh sits one radius above the
        // ground point; otherwise it hangs at full suspension extension.
        if (Physics.Raycast(wheelPosition, -WheelF.transform.up, out hit, WheelF.suspensionDistance + WheelF.radius))
        {
            WFmesh.transform.position = hit.point + (WheelF.transform.up * WheelF.radius);
        }
        else
        {
            WFmesh.transform.position = wheelPosition - (WheelF.transform.up * WheelF.suspensionDistance);
        }

        WFmesh.transform.rotation = WheelF.transform.rotation * Quaternion.Euler(RotVal1, WheelF.steerAngle, 0);

        // rpm times 6 gives degrees per second: 100 rpm turns the mesh 12 degrees in a 0.02 second
        // step.
        RotVal1 += WheelF.rpm * 6 * Time.deltaTime;

        // Ground the vehicle
        WheelHit CorrespondingGroundHit;
        WheelF.GetGroundHit(out CorrespondingGroundHit);

        RaycastHit hit1;
        Vector3 wheelPosition1;
        wheelPosition1 = WheelR.transform.TransformPoint(WheelR.center);

        if (Physics.Raycast(wheelPosition1, -WheelR.transform.up, out hit1, WheelR.suspensionDistance + WheelR.radius))
        {
            WRmesh.transform.position = hit1.point + (WheelR.transform.up * WheelR.radius);
        }
        else
        {
            WRmesh.transform.position = wheelPosition1 - (WheelR.transform.up * WheelR.suspensionDistance);
        }

        WRmesh.transform.rotation = WheelR.transform.rotation *  Quaternion.Euler(RotVal2, WheelR.steerAngle, 0);

        RotVal2 += WheelR.rpm * 6 * Time.deltaTime;

        // Ground the vehicle
        WheelHit CorrespondingGroundHit2;
        WheelR.GetGroundHit(out CorrespondingGroundHit2);
    }

    void Update()
    {



        // The speed figure is velocity times 3, so 20 units per second reads as 60.
        CurSpeed = GetComponent<Rigidbody>().velocity.magnitude * 3;





        WheelR.motorTorque = Torque * Input.GetAxis("Vertical");

        WheelF.steerAngle = SteerAngle * Input.GetAxis("Horizontal");

        // Later checks overwrite earlier ones: at 120 the limit becomes 8, then 4, then 2. At
        // exactly 30 no branch runs and the old limit stays.
        if (CurSpeed > 30) 
        {

            SteerAngle = 8;
        }
        if (CurSpeed > 60) 
        {

            SteerAngle = 4;
        }
        if (CurSpeed > 100) 
        {

            SteerAngle = 2;
        }
        if (CurSpeed > 150) 
        {

            SteerAngle = 1;
        }
        if (CurSpeed < 30) 
        {

            SteerAngle = 30;
        }

    }
}
