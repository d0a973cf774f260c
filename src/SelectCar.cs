/*
 * Runs a truck selection screen where the Bikes row slides along x so one truck shows at a time,
 * and clickCount is the index of the shown truck. Update steps clickCount when a mouse press
 * raycasts onto objects named nxt or prev. OnGUI steps it through on-screen arrow buttons. Both
 * paths share clickCount and tween the row with iTween to the same absolute targets. Holding the
 * mouse over the home or more-games texture leaves the screen, and PlayButton turns clickCount
 * into the selected truck name before loading the level.
 */
using UnityEngine;

public class SelectCar : MonoBehaviour
{
    GUITexture backBg;
    GUITexture mGames;
    GUITexture title;
    public GameObject Bikes;
    /// <summary>
    /// Stays within 0 to totalBikes - 1, since next increments only below 4 and prev decrements
    /// only above 0.
    /// </summary>
    int clickCount = 0;
    /// <summary>
    /// World x distance per step: step n targets x = -30 n, so the last truck sits at x -120.
    /// </summary>
    int increase = 30;
    private RaycastHit hit = new RaycastHit();
    private Ray ray = new Ray();
    int totalBikes = 5;
    public string selectedCar;
    public Color selectedOverColor;
    private float[] num = new float[4];
    public GUIStyle prev;
    public GUIStyle next;
    int[] numbers = new int[] { 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000, 12000, 15000, 20000 };
    // Use this for initialization
    void Start()
    {
        backBg = GameObject.Find("home").GetComponent<GUITexture>();
        // Sizes follow screen width with integer division: a 1000-pixel-wide screen gives a 100 by
        // 83 home button.
        backBg.pixelInset = new Rect(0, 0, Screen.width / 10, Screen.width / 12);
        mGames = GameObject.Find("mgames").GetComponent<GUITexture>();
        mGames.pixelInset = new Rect(0, 0, Screen.width / 9, Screen.width / 9);

        title = GameObject.Find("title").GetComponent<GUITexture>();
        title.pixelInset = new Rect(0, 0, Screen.width / 2, Screen.width / 5f);
    }




    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {

                if (hit.transform.name == "nxt" && clickCount < totalBikes - 1)
                {
                    clickCount++;
                    // If the row rests exactly at x 0, the count is forced to 1, so the first step
                    // always targets x -30.
                    if (Bikes.transform.position.x == 0)
                    {
                        clickCount = 1;
                    }
                    if (Bikes.transform.position.x > -300)
                    {
                       // The target is absolute, not relative: clickCount 3 sends the row to x -90
                       // over 0.1 seconds.
                       iTween.MoveTo(Bikes, iTween.Hash("x", clickCount * -increase, "time", 0.1));
                    }
                    else
                    {
                        
                    }
                }
                if (hit.transform.name == "prev" && clickCount > 0)
                {

                    // At x 0 nothing moves and the count stays. Otherwise the target is absolute, as
                    // for next: clickCount 2 moves the row to x -60, even mid-tween.
                    if (Bikes.transform.position.x != 0)
                    {
                        clickCount--;
                        // At count 0 the positive formula gives x 0 and returns the row to its
                        // start.
                        if (clickCount < 1)
                        {
                            iTween.MoveTo(Bikes, iTween.Hash("x", clickCount * increase, "time", 0.1));
                        }
                        else
                        {
                            iTween.MoveTo(Bikes, iTween.Hash("x", clickCount * -increase, "time", 0.1));
                        }
                    }
                    else
                    {
                        
                    }
                }
            }
        }

        // Runs every frame the button is held, not only on the press frame.
        if (Input.GetMouseButton(0))
        {
            MovementControl(Input.mousePosition);
        }
    }
    void MovementControl(Vector2 position)
    {
        // GetScreenRect and mousePosition both measure screen pixels from the bottom-left corner.
        if (backBg.GetScreenRect().Contains(position))
        {
            Application.LoadLevel("Menu");
        }

        if (mGames.GetScreenRect().Contains(position))
        {
            Application.OpenURL("http://www.y8.com/?utm_source=" + Y8Logo.domainName + "&utm_medium=g_moregames&utm_campaign=Uphill_3D");
        }

    }

    /// <summary>
    /// Drives the shown truck, truck1 to truck5, in the level chosen before.
    /// </summary>
    public void PlayButton()
    {
        selectedBikeData.selectedbike = "truck" + (clickCount + 1);
        // The scene name joins LEVEL with JControlledCar.currentlevel, so a value of 3 loads
        // LEVEL3.
        Application.LoadLevel("LEVEL" + JControlledCar.currentlevel);
    }

    void OnGUI()
    {
        // The next arrow disappears at the last truck, so clickCount cannot pass 4 from here.
        if (clickCount < totalBikes - 1)
        {
            // Positions scale with the screen: at 1150 by 740 pixels the arrow sits at x 1000, y
            // 400 and is 76 pixels square.
            if (GUI.Button(new Rect(Screen.width / 1.15f, Screen.height / 1.85f, Screen.width / 15, Screen.width / 15), string.Empty,next))
            {
                clickCount++;
                if (Bikes.transform.position.x == 0)
                {
                    clickCount = 1;
                }
                if (Bikes.transform.position.x != -300)
                {
                    iTween.MoveTo(Bikes, iTween.Hash("x", clickCount * -increase, "time", 0.5f));
                }
                else
                {
                    
                }
            }
        }
        if (clickCount > 0)
        {
            if (GUI.Button(new Rect(Screen.width / 9.2f, Screen.height / 1.85f, Screen.width / 15, Screen.width / 15), "\t",prev))
            {
                if (Bikes.transform.position.x != 0)
                {
                    clickCount--;
                    if (clickCount < 1)
                    {
                        iTween.MoveTo(Bikes, iTween.Hash("x", clickCount * increase, "time", 0.5));
                    }
                    else
                    {
                        iTween.MoveTo(Bikes, iTween.Hash("x", clickCount * -increase, "time", .5f));
                    }
                }
                else
                {
                    
                }
            }
        }

    }
}
