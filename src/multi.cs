/*
 * Draws an on-screen steering wheel and reads touch buttons. OnGUI rotates the wheel texture to
 * follow a touch that began on its GUITexture, keeps the result in the static angle in degrees,
 * and sets it to 0.1 when a touch ends. Update raycasts every touch against colliders named Drive,
 * brake and Gear and raises the static flags isacc, isbrak and isrev.
 */
using UnityEngine;

public class multi : MonoBehaviour
{
    public Vector2 size = new Vector2(128, 128);
    public Texture2D texture;
    private Vector2 pos = new Vector2(0, 0);
    public static float angle;

    private Rect rect;
    private Vector2 pivot;
    public Vector2 guiMouse;
	public static float tiltvalue = 0;
    private bool rotating = false;
    private float initialMouseAngle;
   	private bool istouch;
	/// <summary>
	/// The flags are cleared only when no touches remain, so lifting one finger while another is
	/// down keeps them set.
	/// </summary>
	public static bool isacc,isbrak,isrev;

    void Start()
    {
        UpdateSettings();
    }

    void UpdateSettings()
    {
        pos = new Vector2(transform.localPosition.x, transform.localPosition.y);
        // The rect is centered on localPosition read as GUI pixels: position (100, 200) with size
        // 128 gives rect (36, 136, 128, 128) and pivot (100, 200).
        rect = new Rect(pos.x - size.x * 0.5f, pos.y - size.y * 0.5f, size.x, size.y);
        pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
    }

    void OnGUI()
    {


        // In the editor, recomputes on every GUI pass so position or size changes show at once.
        if (Application.isEditor)
        {
            UpdateSettings();
        }

        foreach (Touch touch in Input.touches)
        {

            if (touch.phase == TouchPhase.Began)
            {
                if (GetComponent<GUITexture>().GetScreenRect().Contains(touch.position))
                {

                    // Reads the touch that began. y is flipped because touch origin is bottom-left
                    // and GUI origin is top-left.
                    Vector2 guiTouch = touch.position;
                    guiTouch.y = Screen.height - guiTouch.y;
                    Vector2 offset = guiTouch - pivot;

                    // Stores the finger angle minus the current wheel angle so the wheel does not
                    // jump. With the wheel at 30 degrees and the finger at 90, the offset is 60,
                    // and a later finger at 120 sets angle to 60.
                    initialMouseAngle = Mathf.Atan2(offset.y, offset.x) - angle * Mathf.Deg2Rad;
                    rotating = true;

                }
            }

            else if (touch.phase == TouchPhase.Moved && rotating)
            {
                guiMouse = touch.position;
                guiMouse.y = Screen.height - guiMouse.y;
                Vector2 offset = guiMouse - pivot;
                angle = (Mathf.Atan2(offset.y, offset.x) - initialMouseAngle) * Mathf.Rad2Deg;
                print("value of angle" + angle);
            }


            else if (touch.phase == TouchPhase.Ended)
            {

                // Any ending touch resets the wheel, even one that did not start on it.
                angle = 0.1f;
                rotating = false;

            }




            // Drawing sits inside the touch loop, so the wheel is drawn once per touch and not at
            // all without touches. Saving and restoring the matrix keeps the rotation to this
            // texture.
            Matrix4x4 save = GUI.matrix;
            GUIUtility.RotateAroundPivot(angle, pivot);
            GUI.DrawTexture(rect, texture);
            GUI.matrix = save;
        }
    }


    // Update is called once per frame


    void Update()
    {

        if (Input.touches.Length <= 0)
        {
			isacc = false;
			isbrak = false;
			isrev = false;
        }
        else
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                RaycastHit hitInfoTouch;
                Ray rayOfTouch = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);

                if (Physics.Raycast(rayOfTouch, out hitInfoTouch))
                {
                    if (hitInfoTouch.collider.name == "Drive")
                    {


                        if (Input.GetTouch(i).phase == TouchPhase.Began)
                        {
                            isacc = true;
                        }
                    
                    }

                    if (hitInfoTouch.collider.name == "brake")
                    {


                        if (Input.GetTouch(i).phase == TouchPhase.Began)
                        {
                            isbrak = true;
                        }

                    }
                    if (hitInfoTouch.collider.name == "Gear")
                    {
                        // Drive and brake react only in the Began phase, while Gear sets isrev in
                        // any phase.
                        isrev = true;
                        

                    }
                }
            }
        }
    }
}
