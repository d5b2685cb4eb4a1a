/*
 * Checks that the splash image fades in within 2 s and that the main menu loads by itself by 5 s.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void SplashLoadsTheMainMenuByItself ()
	{
		Run("load 0", "wait 2");
		Assert.True(Get<GUITexture>().color.a > 0.9f);
		Run("wait 3");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Find("MainMenuItems"));
	}
}
