using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh scene list, time, input and save, with the host's scenes.
public abstract class GameTest
{
	protected GameTest()
	{
		Scenes.Register();
		Engine.Reset();
		Idnet.I.Logout(e => { });
		Idnet.I.DeleteKey("UphillSaveData", (k, e) => { });
	}

	// Runs the host's commands and returns what they show.
	protected static string Run(params string[] commands) => string.Concat(commands.Select(Host.Run));

	protected static T Get<T>(string name) where T : Component => Host.Find(name).GetComponent<T>();
}
