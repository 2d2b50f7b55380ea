using UnityEngine;
using Xunit;

public class BuildTests
{
	[Fact]
	public void SceneBuiltInTestWakesThenStartsTheGameScript()
	{
		Game.Reset();
		SoundController.Static = null;
		EngineLoop.AddScene("LifecycleTest", () => new GameObject("Sound").AddComponent<SoundController>());
		Game.Load("LifecycleTest");
		Assert.NotNull(Game.Get<SoundController>());
		Assert.Null(SoundController.Static);
		Game.Run("frames 2");
		Assert.Same(Game.Get<SoundController>(), SoundController.Static);
	}
}
