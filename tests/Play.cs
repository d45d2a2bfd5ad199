using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays as the host does, and reads what the stand-in's last frame drew, as a player sees the screen.</summary>
static class Play
{
	/// <summary>Whether the last frame drew this text, or a texture of this name.</summary>
	public static bool Shows(string text) { return Device.Drawn.Any(d => d.text == text || d.image == text); }
	public static string[] Texts() { return Device.Drawn.Select(d => d.text ?? d.image).ToArray(); }
	/// <summary>Taps the middle of the button that shows the text, or the texture of this name.</summary>
	public static void Tap(string text)
	{
		Rect r = Device.Drawn.Last(d => d.kind == "button" && (d.text == text || d.text == "" && d.image == text)).rect;
		Device.Tap(r.x + r.width / 2, r.y + r.height / 2);
		Device.Wait(0.1f);
	}

	/// <summary>From a fresh start through the menu buttons given to the lane, with the help closed.</summary>
	public static void ToLane(params string[] buttons)
	{
		Device.Start(null);
		Device.Wait(1);
		foreach (string button in buttons.Concat(new[] { "Start Game" })) Tap(button);
		Device.Wait(0.5f);
		Device.Tap(320, 500);
	}

	static float BallZ { get { return GameObject.Find("ball").transform.position.z; } }
	/// <summary>Swipes, then lets the game run until the roll is scored and the ball is back.</summary>
	public static void Roll(float x1, float y1, float x2, float y2)
	{
		Device.Swipe(x1, y1, x2, y2, 0.2f);
		for (int i = 0; i < 1200 && BallZ < 1; i++) Device.Frame();
		for (int i = 0; i < 1200 && BallZ > 0.5f; i++) Device.Frame();
		Device.Frame();
	}
	public static int PinsStanding() { return Enumerable.Range(0, 10).Count(i => GameObject.Find("pin" + i) != null); }
}
