// Replacement for the iTween tween library, which no registry serves: a small working tween
// written from the game's calls. Keys x, y, z (or alpha), "time" (1 s) and "delay" (0); other keys,
// such as ease types, are ignored and the motion is linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float time = 1, delay, elapsed;
	bool running;
	Vector3 from, to;

	// Pairs keys with values; a lone trailing key is dropped.
	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	// World position.
	public static void MoveTo(GameObject target, Hashtable args) => Add(target, "move", args);
	public static void ScaleTo(GameObject target, Hashtable args) => Add(target, "scale", args);
	// The GUITexture's colour alpha.
	public static void FadeTo(GameObject target, Hashtable args) => Add(target, "fade", args);

	static void Add(GameObject target, string kind, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		if (args.ContainsKey("time"))
			tween.time = Convert.ToSingle(args["time"]);
		if (args.ContainsKey("delay"))
			tween.delay = Convert.ToSingle(args["delay"]);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!running)
		{
			// The start is the value when the delay ends; axes not named keep it.
			running = true;
			from = to = Value;
			string[] keys = kind == "fade" ? new[] { "alpha" } : new[] { "x", "y", "z" };
			for (int i = 0; i < keys.Length; i++)
			{
				if (args.ContainsKey(keys[i]))
				{
					float v = Convert.ToSingle(args[keys[i]]);
					to = new Vector3(i == 0 ? v : to.x, i == 1 ? v : to.y, i == 2 ? v : to.z);
				}
			}
		}
		float t = time > 0 ? Mathf.Clamp01((elapsed - delay) / time) : 1;
		Value = Vector3.Lerp(from, to, t);
		if (t >= 1)
			Destroy(this);
	}

	Vector3 Value
	{
		get => kind == "move" ? transform.position : kind == "scale" ? transform.localScale : new Vector3(GetComponent<GUITexture>().color.a, 0, 0);
		set
		{
			if (kind == "move")
				transform.position = value;
			else if (kind == "scale")
				transform.localScale = value;
			else
			{
				var texture = GetComponent<GUITexture>();
				texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, value.x);
			}
		}
	}
}
