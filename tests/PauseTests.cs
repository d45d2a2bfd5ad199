using UnityEngine;
using Xunit;

public class PauseTests
{
	[Fact]
	public void HelpShowsOverTheFirstGameOnlyAndComesBackFromThePause()
	{
		Play.Start();
		Play.Tap("Single Player");
		Play.Tap("Start Game");
		Device.Wait(0.5f);
		Assert.True(Play.Shows("help"));
		Device.Tap(100, 100);
		Device.Frame();
		Assert.True(Play.Shows("pauseBtn") && !Play.Shows("help"));
		Play.Tap("pauseBtn");
		Play.Tap("Help");
		Assert.True(Play.Shows("help"));
		Assert.Equal(1, Time.timeScale);
		Device.Escape();
		Assert.True(Play.Shows("pauseBtn"));
		Play.Tap("pauseBtn");
		Play.Tap("Main Menu");
		Play.Tap("Single Player");
		Play.Tap("Start Game");
		Device.Wait(0.5f);
		Assert.True(Play.Shows("pauseBtn") && !Play.Shows("help"));
	}

	[Fact]
	public void PauseStopsTimeAndEscapeClosesEachLayerInOrder()
	{
		Play.ToLane("Single Player");
		Device.Wait(1);
		Device.Swipe(320, 1000, 320, 600, 0.2f);
		Play.Tap("pauseBtn");
		float z = Play.Ball.transform.position.z;
		Device.Wait(2);
		Assert.True(Play.Shows("Game Paused"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(z, Play.Ball.transform.position.z);
		Play.Tap("Settings");
		Device.Escape();
		Assert.True(Play.Shows("Game Paused"));
		Play.Tap("Select Ball");
		Assert.True(Play.Shows("Select Ball") && Time.timeScale == 1);
		Device.Escape();
		Assert.True(Play.Shows("pauseBtn"));
		Device.Escape();
		Assert.True(Play.Shows("Game Paused"));
		Device.Escape();
		Assert.True(Play.Shows("pauseBtn"));
		Device.Background();
		Assert.True(Play.Shows("Game Paused"));
		Play.Tap("Resume");
		Device.Wait(0.2f);
		Assert.True(Play.Ball.transform.position.z > z);
		Play.Tap("pauseBtn");
		Play.Tap("Main Menu");
		Device.Wait(0.5f);
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void InGameSettingsCycleAndAreSaved()
	{
		Play.ToLane("Single Player");
		Play.Tap("pauseBtn");
		Play.Tap("Settings");
		Play.Tap("Sound FX: ON");
		Play.Tap("Music: 25%");
		Assert.True(Play.Shows("Sound FX: OFF") && Play.Shows("Music: 50%"));
		Assert.Equal(0.5f, GameObject.Find("music").audio.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("soundEnabled"));
		Assert.Equal(2, PlayerPrefs.GetInt("musicVol"));
		Play.Tap("<<");
		Assert.True(Play.Shows("Game Paused"));
	}

	[Fact]
	public void ADoubleTapOnTheBallOpensTheSelectionThatStepsWrapsAndSaves()
	{
		Play.ToLane("Single Player");
		Device.Wait(1);
		Device.Tap(320, 860);
		Device.Tap(320, 860);
		Assert.True(Play.Shows("Select Ball"));
		Device.Swipe(200, 500, 300, 500, 0.2f);
		Device.Wait(1.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("curSelectedBall"));
		Device.Swipe(400, 500, 200, 500, 0.2f);
		Device.Wait(1.5f);
		Assert.Equal(7, PlayerPrefs.GetInt("curSelectedBall"));
		Assert.Equal(new Vector2(0.5f, 0), GameObject.Find("ball/ballMesh").renderer.material.mainTextureOffset);
		Play.Tap("OK");
		Assert.True(Play.Shows("pauseBtn"));
		// The double tap that opened the selection leaves no swipe behind, so a tap high up throws nothing.
		Device.Tap(570, 450);
		Device.Wait(0.5f);
		Assert.Equal(Vector3.zero, Play.Ball.rigidbody.velocity);
		Assert.Equal(0, PlayerPrefs.GetInt("totalThrowsVal"));
	}
}
