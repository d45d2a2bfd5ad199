using UnityEngine;
using Xunit;

public class StartupTests
{
	[Fact]
	public void StartupOpensTheMainMenuAndKeepsTheMusic()
	{
		Device.Start(null);
		Device.Wait(1);
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Equal(60, Application.targetFrameRate);
		Assert.NotNull(GameObject.Find("music"));
		foreach (string button in new[] { "Single Player", "Pass n Play", "VS. CPU", "Settings", "High Scores" })
			Assert.True(Play.Shows(button), button);
	}
}
