using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static float TitleY() { return Device.Drawn.Single(d => d.image == "gameName").rect.y; }

	[Fact]
	public void MainMenuSlidesTheTitleInAndEscapeQuits()
	{
		Device.Start(null);
		Device.Wait(0.25f);
		Assert.False(Play.Shows("gameName"));
		Device.Wait(0.3f);
		float sliding = TitleY();
		Device.Wait(2);
		Assert.True(TitleY() > sliding);
		Assert.Equal(40, TitleY(), 0);
		foreach (string button in new[] { "Single Player", "Pass n Play", "VS. CPU", "Settings", "High Scores", "aboutBtn", "statsBtn", "gmgBtn" })
			Assert.True(Play.Shows(button), button);
		Device.Escape();
		Assert.True(Device.Quitted);
	}

	[Fact]
	public void EachModeLeadsToItsNamesAndBackAsTheCodeSays()
	{
		Play.Start();
		Play.Tap("Single Player");
		Assert.True(Play.Shows("Tap on the Name to Edit"));
		Assert.False(Play.Shows("Player 2"));
		Play.Tap("<<");
		Assert.True(Play.Shows("Single Player"));
		Play.Tap("VS. CPU");
		Assert.True(Play.Shows("Player 1") && !Play.Shows("Player 2"));
		Device.Escape();
		Assert.True(Play.Shows("Single Player"));
		Play.Tap("Pass n Play");
		Assert.True(Play.Shows("Select Players"));
		Play.Tap("3 Players");
		Assert.True(Play.Shows("Player 3") && !Play.Shows("Player 4") && Play.Shows("Tap on the Names to Edit"));
		Play.Tap("<<");
		Assert.True(Play.Shows("Select Players"));
		Play.Tap("2 Players");
		Device.Escape();
		Assert.True(Play.Shows("Select Players"));
		Device.Escape();
		Assert.True(Play.Shows("Single Player"));
		Play.Tap("Pass n Play");
		Play.Tap("<<");
		Assert.True(Play.Shows("Single Player"));
	}

	[Fact]
	public void BackAndEscapeLeaveEveryMenuScreen()
	{
		Play.Start();
		foreach (string screen in new[] { "Settings", "High Scores", "aboutBtn", "statsBtn" })
		{
			Play.Tap(screen);
			Assert.False(Play.Shows("Single Player"));
			Device.Escape();
			Assert.True(Play.Shows("Single Player"), screen);
			Play.Tap(screen);
			Play.Tap("<<");
			Assert.True(Play.Shows("Single Player"), screen);
		}
	}

	[Fact]
	public void NamesAreCutRestoredSavedAndLoadedAtTheNextStart()
	{
		string prefs = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "names-" + System.Guid.NewGuid() + ".txt");
		Play.Start(prefs);
		Play.Tap("Pass n Play");
		Play.Tap("2 Players");
		Play.Tap("Player 1");
		Assert.True(Play.Shows("") && !Play.Shows("Player 1"));
		Assert.True(Device.Type("Christopher Robin"));
		Assert.True(Play.Shows("Christophe"));
		Play.Tap("Player 2");
		Device.Type("");
		Device.Frame();
		Assert.True(Play.Shows("Player 2"));
		Play.Tap("Start Game");
		Play.Start(prefs);
		Play.Tap("Pass n Play");
		Play.Tap("2 Players");
		Assert.True(Play.Shows("Christophe") && Play.Shows("Player 2"));
		Play.Tap("<<");
		Play.Tap("<<");
		Play.Tap("VS. CPU");
		Assert.True(Play.Shows("Christophe") && !Play.Shows("Player 2"));
		System.IO.File.Delete(prefs);
	}

	[Fact]
	public void StartGameShowsLoadingAndOpensTheLane()
	{
		Play.Start();
		Play.Tap("Single Player");
		Rect start = Device.Drawn.Single(d => d.text == "Start Game").rect;
		Device.Tap(start.x + 10, start.y + 10);
		Device.Frame();
		Assert.True(Play.Shows("Loading..."));
		Assert.Equal("1", Application.loadedLevelName);
	}

	[Fact]
	public void MenuSettingsCycleSetTheMusicAndAreSaved()
	{
		Play.Start();
		AudioSource music = GameObject.Find("music").audio;
		Play.Tap("Settings");
		Play.Tap("Sound FX: ON");
		Assert.True(Play.Shows("Sound FX: OFF"));
		Assert.Equal(0, PlayerPrefs.GetInt("soundEnabled"));
		foreach (string next in new[] { "Music: 50%", "Music: 75%", "Music: 100%", "Music: OFF" })
		{
			Play.Tap(Play.Texts().First(t => t != null && t.StartsWith("Music")));
			Assert.True(Play.Shows(next), next);
		}
		Assert.Equal(0, music.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("musicVol"));
		music.Stop();
		Device.TakeHappened();
		Play.Tap("Music: OFF");
		Assert.True(Play.Shows("Music: 25%") && music.isPlaying);
		Assert.Equal(0.25f, music.volume);
		Assert.Contains("sound music", Device.TakeHappened());
	}

	[Fact]
	public void HighScoresShowFiveNamesAndDashesWhereEmpty()
	{
		Device.Start(null);
		PlayerPrefs.SetString("highscoresName0", "Ann");
		PlayerPrefs.SetInt("highscoresVal0", 181);
		Device.Wait(1);
		Play.Tap("High Scores");
		Assert.True(Play.Shows("Local High Scores\n (Single Player)"));
		Assert.True(Play.Shows("Ann :\nPlayer :\nPlayer :\nPlayer :\nPlayer :"));
		Assert.True(Play.Shows("181\n--\n--\n--\n--"));
	}

	[Fact]
	public void StatsShowTheSavedTotals()
	{
		Device.Start(null);
		PlayerPrefs.SetInt("totalStrikesVal", 4);
		PlayerPrefs.SetInt("totalSparesVal", 2);
		PlayerPrefs.SetInt("totalThrowsVal", 9);
		Device.Wait(1);
		Play.Tap("statsBtn");
		Assert.Equal(new[] { "Total Strikes", "4", "Total Spares", "2", "Total Throws", "9" }, Device.Drawn.Where(d => d.kind == "label").Select(d => d.text));
	}

	[Fact]
	public void AboutShowsTheCreditsAndEveryLinkOpensItsUrl()
	{
		Play.Start();
		Play.Tap("gmgBtn");
		Play.Tap("aboutBtn");
		string about = Play.Texts().First(t => t != null && t.StartsWith("1.0.1\n"));
		Assert.EndsWith("Website »", about);
		Play.Tap("");
		Play.Tap("Rate This Game");
		Play.Tap("facebookBtn");
		Play.Tap("twitterBtn");
		Assert.Equal(new[] { "url market://search?q=weltaria", "url http://www.weltaria.example/", "url market://details?id=com.weltaria.BowlingGame3D",
			"url http://www.facebook.com/weltaria", "url http://twitter.com/weltaria" }, Device.TakeHappened().Where(h => h.StartsWith("url")));
	}

	[Fact]
	public void RatingPromptComesAfterTheFirstStartUntilRated()
	{
		string prefs = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "rating-" + System.Guid.NewGuid() + ".txt");
		const string prompt = "Love Bowling Game 3D?\nPlease rate it in the App Store!";
		// With seed 13 the first Random.Range(0, 20) is 10, the one start in twenty.
		Play.Start(prefs, 13);
		Assert.False(Play.Shows(prompt));
		Play.Start(prefs, 13);
		Assert.True(Play.Shows(prompt) && !Play.Shows("Single Player"));
		Play.Tap("Later");
		Assert.True(Play.Shows("Single Player"));
		Play.Start(prefs, 13);
		Play.Tap("Rate Now!");
		Assert.Contains("url market://details?id=com.weltaria.BowlingGame3D", Device.TakeHappened());
		Play.Start(prefs, 13);
		Assert.False(Play.Shows(prompt));
		System.IO.File.Delete(prefs);
	}
}
