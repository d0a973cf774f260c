// The game's scenes as the host builds them: the objects each scene's scripts look up, by the names
// they use, with the fields a Unity inspector would have set. Art is left blank.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	// The scenes in build order, and the truck prefabs.
	public static void Register()
	{
		// Returns at once when scenes are already listed, so a second call adds no duplicate
		// scenes and registers the five trucks only once.
		if (Engine.scenes.Count > 0)
			return;
		// A scene's place in this list is its build index. The names given here are the ones a
		// load asks for, such as "levelSelection" or "LEVEL2".
		Engine.scenes.Add(("Menu", Menu));
		Engine.scenes.Add(("levelSelection", LevelSelection));
		Engine.scenes.Add(("truckUpgrade", TruckUpgrade));
		Engine.scenes.Add(("levelcomplete", LevelComplete));
		Engine.scenes.Add(("levelfail", () => Wire(Add<LevelFailScript_Ram>("LevelFail"))));
		Engine.scenes.Add(("settings", Settings));
		Engine.scenes.Add(("options", Options));
		Engine.scenes.Add(("levels", () => Add<levels>("levels")));
		// LEVEL1 to LEVEL10 all build the same objects from Level.
		for (int i = 1; i <= 10; i++)
			Engine.scenes.Add(("LEVEL" + i, Level));
		// truck1 to truck5 are only registered here, not placed in a scene. A level places a copy
		// of one, found afterwards under a name such as "truck3(Clone)".
		for (int i = 1; i <= 5; i++)
			Resources.Register(Truck("truck" + i));
	}

	static void Menu()
	{
		// Wire must run before the lines below. It gives each null GameObject field, such as
		// playMenu, helpMenu, play, soundOn and soundOff, an object before those lines hide it,
		// scale it or hand it to SoundControl.
		var menu = Wire(Add<MenuScript_Ram>("Menu"));
		menu.username = Add<Text>("username");
		menu.playMenu.SetActive(false);
		menu.helpMenu.SetActive(false);
		menu.play.AddComponent<UIButtonScale>();
		var sound = Add<SoundControl>("Sound");
		sound.on = menu.soundOn;
		sound.off = menu.soundOff;
		Add<AudioSource>("ClickSound").gameObject.AddComponent<ClickSound>();
		Add<AudioSource>("MenuMusic").gameObject.AddComponent<MenuMusic>();
		// y8image is created by Wire and starts hidden. The menu shows it on a portal page.
		Wire(Add<Y8Logo>("Y8Logo")).y8image.SetActive(false);
		Add<Y8MoreGamesKiller>("Y8MoreGames");
		Add<IDNetScript>("IDNet");
	}

	static void LevelSelection()
	{
		var selection = Wire(Add<LevelSelectionScript_Ram>("LevelSelection"));
		// Ten UI objects each, unlock1 to unlock10 and lock1 to lock10, so index 0 belongs to
		// level 1.
		selection.level_unlock = Enumerable.Range(1, 10).Select(i => Ui("unlock" + i)).ToArray();
		selection.level_lock = Enumerable.Range(1, 10).Select(i => Ui("lock" + i)).ToArray();
	}

	static void TruckUpgrade()
	{
		Add<Camera>("Main Camera");
		Tex("home");
		Tex("mgames", 0.9f);
		Tex("title", 0.25f, 0.6f);
		var select = Wire(Add<SelectCar>("SelectCar"));
		for (int i = 1; i <= 5; i++)
			Add<RotateTruck>("truck" + i, select.Bikes).transform.localPosition = new Vector3(30 * (i - 1), 0, 0);
		Add<carRevolveAnim>("turntable").y = 1;
		Add<selectedBikeData>("selectedBikeData");
	}

	static void LevelComplete()
	{
		var complete = Wire(Add<LevelCompleteScript_Ram>("LevelComplete"));
		complete.tripMoneyTxt.AddComponent<Text>();
		complete.totalMoneyTxt.AddComponent<Text>();
		Add<IDNetScript>("IDNet");
	}

	static void Settings()
	{
		foreach (string name in "Background bgframe settings_title backbtn rate_btn resettext_title reseticoinbtn sounonoff soundoff_icon soundon".Split(' '))
			Tex(name);
		Add<settingsScript_Ram>("Settings");
	}

	static void Options()
	{
		foreach (string name in "settingsBG production Mgames settingsTitle timuzlogo stuntmania G+ web mute copyright FB twitter".Split(' '))
			Tex(name);
		Tex("reset", 0.28f, 0.13f);
		Tex("home", 0.52f, 0.13f);
		Add<settings>("Options");
	}

	static void Level()
	{
		Add<Camera>("Main Camera").gameObject.AddComponent<newsmoothfollow>().relCameraPos = new Vector3(0, 4, -8);
		Tex("driver");
		// This is the spawn point at (0, 1, 0); the chosen truck is placed on it.
		Make("Playerpos").transform.position = new Vector3(0, 1, 0);
		var touch = Wire(Add<multitouch>("multitouch"));
		// Ui gives the object a RectTransform, so this cast holds.
		touch.HPBar = (RectTransform)Ui("HPBar").transform;
		touch.help.SetActive(false);
		Wire(Add<pausescreen>("pausescreen")).pauseMenu.SetActive(false);
		var gear = Add<changetexture>("gear");
		// The GUITexture goes on the gear script's own GameObject.
		gear.gear = gear.gameObject.AddComponent<GUITexture>();
		gear.gearset = Tex("gearset");
		// Its position is in GUI pixels, from the top left.
		Add<steering>("steering").transform.localPosition = new Vector3(150, 550, 0);
		Add<LevelEnd>("Destination");
		Add<hitforcrash>("obstacle");
		// The load carries both the crash check and Drag, so one object answers both contacts and
		// mouse drags.
		Add<checkForCrash>("load").gameObject.AddComponent<Drag>();
		Make("base");
		Make("platform");
	}

	// Tagged Truck; the first child is the body that the camera follows.
	static GameObject Truck(string name)
	{
		var truck = Make(name);
		truck.tag = "Truck";
		truck.AddComponent<Rigidbody>();
		var car = truck.AddComponent<JControlledCar>();
		// body must stay the first child made here, because GetChild(0) is what gets followed.
		Make("body", truck);
		Make("Driverposition", truck).transform.localPosition = new Vector3(0, 2, 1);
		car.haloR = Make("haloR", truck);
		car.haloL = Make("haloL", truck);
		Make("carryobject", truck);
		car.frontLeft = Add<WheelCollider>("wheelFL", truck);
		car.frontRight = Add<WheelCollider>("wheelFR", truck);
		car.rearLeft = Add<WheelCollider>("wheelRL", truck);
		car.rearRight = Add<WheelCollider>("wheelRR", truck);
		return truck;
	}

	static GameObject Make(string name, GameObject parent = null)
	{
		var o = new GameObject(name);
		// A null parent leaves the object at the root, since parent?.transform is then null.
		o.transform.parent = parent?.transform;
		return o;
	}

	static GameObject Ui(string name) => new GameObject(name, typeof(RectTransform));

	static T Add<T>(string name, GameObject parent = null) where T : Component => Make(name, parent).AddComponent<T>();

	// A GUITexture at a fraction of the screen, 100 pixels square.
	static GUITexture Tex(string name, float x = 0, float y = 0)
	{
		var texture = Add<GUITexture>(name);
		texture.transform.position = new Vector3(x, y, 0);
		texture.pixelInset = new Rect(0, 0, 100, 100);
		return texture;
	}

	// Points each empty GameObject field at a new uGUI object of the field's name.
	static T Wire<T>(T script) where T : Component
	{
		// GetFields with no flags returns public fields only, inherited ones included. A field
		// that already holds an object is left alone. Each new object is named after its field, so
		// a null playMenu becomes an object named "playMenu".
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(script) == null))
			f.SetValue(script, Ui(f.Name));
		return script;
	}
}
