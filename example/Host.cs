// The example host: does the Unity player's part for the game's scripts. It loads Menu, then reads
// commands, one a line, from standard input, runs them and one frame after each.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Application.absoluteURL = args.Length > 0 ? args[0] : "";
		Application.LoadLevel("Menu");
		Engine.Step();
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
			Console.Write(Run(line));
	}

	// Runs one command, then one frame, and returns what it shows.
	public static string Run(string command)
	{
		string[] w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string output = "";
		try
		{
			Engine.Handle(() => output = Command(w));
		}
		catch (Exception e)
		{
			output = "error: " + e.Message + "\n";
		}
		Engine.Step();
		return output;
	}

	static string Command(string[] w)
	{
		switch (w.FirstOrDefault())
		{
			case "load":
				Application.LoadLevel(w[1]);
				break;
			case "click":
				Click(w[1], w.ElementAtOrDefault(2));
				break;
			case "tap":
				Input.mousePosition = w.Length > 2 ? Point(w[1], w[2]) : Centre(Find(w[1]).GetComponent<GUITexture>().GetScreenRect());
				Input.SetKey(KeyCode.Mouse0, true);
				Engine.Step();
				Input.SetKey(KeyCode.Mouse0, false);
				break;
			case "hold":
			case "press":
				Input.SetKey(Enum.Parse<KeyCode>(w[1], true), true);
				if (w[0] == "hold")
					break;
				Engine.Step();
				goto case "release";
			case "release":
				Input.SetKey(Enum.Parse<KeyCode>(w[1], true), false);
				break;
			case "mouse":
				Input.mousePosition = Point(w[1], w[2]);
				break;
			case "touch":
				Input.touches = new[] { new Touch { position = Point(w[1], w[2]), phase = Enum.Parse<TouchPhase>(w[3], true) } };
				break;
			case "send":
				Find(w[1]).SendMessage(w[2]);
				break;
			case "hit":
				Find(w[1]).SendMessage("OnCollisionEnter", new Collision { gameObject = Find(w[2]) });
				break;
			case "frames":
				for (int i = 1; i < int.Parse(w[1]); i++)
					Engine.Step();
				break;
			case "show":
				return w.Length > 1 ? Show(Find(w[1])) : Show();
			default:
				return "unknown command: " + string.Join(" ", w) + "\n";
		}
		return "";
	}

	// An active object of that name, else an inactive one.
	public static GameObject Find(string name) => GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);

	static Vector3 Point(string x, string y) => new Vector3(float.Parse(x), float.Parse(y), 0);
	static Vector3 Centre(Rect r) => new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);

	// A uGUI button press: the public method of that name on the one active script that has it.
	static void Click(string method, string arg)
	{
		var (script, m) = Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
			.Select(b => (b, b.GetType().GetMethod(method))).First(x => x.Item2 != null);
		var p = m.GetParameters();
		m.Invoke(script, p.Length == 0 ? null : new[] { Convert.ChangeType(arg, p[0].ParameterType) });
	}

	static string Show() =>
		$"scene {Application.loadedLevelName} money {MenuScript_Ram.money} unlocks {MenuScript_Ram.mc_unlocks} level {JControlledCar.currentlevel}\n" +
		$"prefs {string.Join(" ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value))}\n" +
		$"player {Idnet.User.Current?.Nickname ?? "-"} url {Application.openedURL ?? "-"}\n";

	static string Show(GameObject o)
	{
		var texture = o.GetComponent<GUITexture>();
		var text = o.GetComponent<UnityEngine.UI.Text>();
		return $"{o.name} active {o.activeInHierarchy} position {o.transform.position} scale {o.transform.localScale}" +
			(texture ? " rect " + texture.GetScreenRect() : "") + (text ? " text " + text.text : "") + "\n";
	}
}
