/*
 * Shows the level-failed panel. On start the frame and three buttons slide back to their scene
 * positions from off-screen offsets. The buttons or the Escape key then leave for the menu, reload
 * the level, or open a games page.
 */
using UnityEngine;

public class LevelFailScript_Ram : MonoBehaviour {

	private GUITexture frame;
	private GUITexture home_btn;
	private GUITexture replay_btn;
	private GUITexture moregames_btn;
	public static string resetLevel;
    public GameObject bgframe, home, replay, moreGames;
    public bool hidden = true;

	
	// Use this for initialization
	void Start () {

        // As on the complete screen, each target is read before the offset is applied. Home,
        // replay and more-games arrive after delays of 0.3, 0.6 and 1 second.
        iTween.MoveTo(bgframe, iTween.Hash("y", bgframe.transform.position.y, "delay", 0, "easeType", "easeOutBack"));
        bgframe.transform.position += new Vector3(0, 500f, 0);

        iTween.MoveTo(home, iTween.Hash("x", home.transform.position.x, "delay", 0.3f, "easeType", "easeOutBack"));
        home.transform.position += new Vector3(1000f, 0, 0);

        iTween.MoveTo(replay, iTween.Hash("x", replay.transform.position.x, "delay", 0.6f, "easeType", "easeOutBack"));
        replay.transform.position -= new Vector3(700f, 0, 0);

        iTween.MoveTo(moreGames, iTween.Hash("x", moreGames.transform.position.x, "delay", 1f, "easeType", "easeOutBack"));
        moreGames.transform.position -= new Vector3(600f, 0, 0);
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			HomeButton();
		}
	}
	
	public void HomeButton()
	{
		Application.LoadLevel("Menu");
	}
	
	public void ReplayButton()
	{
		// resetLevel is a static string shared with the complete screen, whose replay reloads the
		// same scene.
		Application.LoadLevel(resetLevel);
	}
	
	public void MoreGamesButton()
	{
		Application.OpenURL("http://www.y8.com/?utm_source=" + Y8Logo.domainName + "&utm_medium=g_moregames&utm_campaign=Uphill_3D");
	}
}
