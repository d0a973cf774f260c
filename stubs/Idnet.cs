// Plain stand-in for the ID.net sign-in and cloud-save SDK, written from the game's calls: the
// local player signs in, cloud keys and high scores are kept in memory, and every callback runs
// at once.
using System;
using System.Collections.Generic;

namespace Idnet
{
	public class User
	{
		public string Nickname, Email;
		public static User Current;

		public static bool LoggedIn() => Current != null;
	}

	public static class I
	{
		static readonly Dictionary<string, object> keys = new Dictionary<string, object>();
		static readonly Dictionary<string, int> scores = new Dictionary<string, int>();

		public static void Initialize(string appId, bool debug) { }

		// No session is remembered, so nobody is signed in.
		public static void AutoLogin(Action<User, Exception> callback, bool displayWindow) => callback(User.Current, null);

		public static void LoginRegister(Action<Exception> callback)
		{
			User.Current = new User { Nickname = Environment.UserName };
			callback(null);
		}

		public static void Profile(Action<Exception> callback) => callback(null);

		public static void Logout(Action<Exception> callback)
		{
			User.Current = null;
			callback(null);
		}

		// Keeps each player's best score.
		public static void PostHighscore(int score, Action<int, Exception> callback)
		{
			string player = User.Current?.Nickname ?? "";
			scores[player] = Math.Max(score, scores.GetValueOrDefault(player));
			callback(score, null);
		}

		public static void Leaderboard(Action<Dictionary<string, int>, Exception> callback) => callback(scores, null);

		public static void Get<T>(string key, Action<KeyValuePair<string, T>, Exception> callback)
		{
			if (keys.TryGetValue(key, out var value))
				callback(new KeyValuePair<string, T>(key, (T)value), null);
			else
				callback(new KeyValuePair<string, T>(key, default), new Exception("Key not found: " + key));
		}

		public static void Post<T>(string key, T value, Action<T, Exception> callback)
		{
			keys[key] = value;
			callback(value, null);
		}

		public static void DeleteKey(string key, Action<string, Exception> callback)
		{
			keys.Remove(key);
			callback(key, null);
		}
	}
}

// The SDK's player level type, which the account script keeps a field of.
public class PlayerLevel
{
}
