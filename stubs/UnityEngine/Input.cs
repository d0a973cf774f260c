// Plain stand-in for the Unity engine API: input, which the host sets, with only the members the
// game, its host and its tests call. The left mouse button is the key Mouse0.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		A, C, D, S, W, UpArrow, DownArrow, LeftArrow, RightArrow, Escape, Delete, Mouse0
	}

	public enum TouchPhase
	{
		Began, Moved, Ended
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		// Pixels, origin bottom-left.
		public static Vector3 mousePosition;
		// This frame's touches; they last one frame.
		public static Touch[] touches = new Touch[0];
		public static bool multiTouchEnabled;

		// Presses or lets go of a key; the edge lasts one frame.
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed ? held.Add(key) : held.Remove(key))
				(pressed ? down : up).Add(key);
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			touches = new Touch[0];
		}

		internal static void Clear()
		{
			held.Clear();
			EndFrame();
		}

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKey(string name) => GetKey(Enum.Parse<KeyCode>(name, true));
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];

		// Raw axes from the arrow and WASD keys.
		public static float GetAxis(string axisName)
		{
			bool horizontal = axisName == "Horizontal";
			bool plus = GetKey(horizontal ? KeyCode.RightArrow : KeyCode.UpArrow) || GetKey(horizontal ? KeyCode.D : KeyCode.W);
			bool minus = GetKey(horizontal ? KeyCode.LeftArrow : KeyCode.DownArrow) || GetKey(horizontal ? KeyCode.A : KeyCode.S);
			return (plus ? 1 : 0) - (minus ? 1 : 0);
		}
	}
}
