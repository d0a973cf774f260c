/*
 * Loads every scene listed in the engine for 200 frames and expects no logged errors.
 */
using Xunit;

public class SceneTests : GameTest
{
	[Fact]
	public void EverySceneLoadsAndRunsWithoutAnException()
	{
		foreach (var (name, _) in UnityEngine.Engine.scenes)
			Run("load " + name, "frames 200");
		Assert.Equal(0, UnityEngine.Engine.errors);
	}
}
