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
		// The 2x layout: 200-unit buttons twice as wide, on the "2x/" background.
		Assert.Equal(400, System.Linq.Enumerable.First(Device.Drawn, d => d.text == "Single Player").rect.width);
		Assert.True(Play.Shows("bg"));
	}
}
