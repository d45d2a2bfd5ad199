using System;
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
	/// <summary>Taps the middle of the button that shows the text, or, with no text, the texture of this name.</summary>
	public static void Tap(string text)
	{
		Rect r = Device.Drawn.Last(d => d.kind == "button" && (d.text == "" ? d.image ?? "" : d.text) == text).rect;
		Device.Tap(r.x + r.width / 2, r.y + r.height / 2);
		Device.Wait(0.1f);
	}
	public static void WaitFor(Func<bool> condition, float seconds = 30)
	{
		for (float t = 0; t < seconds && !condition(); t += Device.FrameTime) Device.Frame();
	}

	/// <summary>A fresh start, its menu settled; with seed 0 no rating prompt comes, the one start in twenty.</summary>
	public static void Start(string prefsFile = null, int seed = 0)
	{
		UnityEngine.Random.seed = seed;
		Device.Start(prefsFile);
		Device.Wait(1);
	}
	/// <summary>From a fresh start through the menu buttons given to the lane, with the help closed.</summary>
	public static void ToLane(params string[] buttons)
	{
		Start();
		foreach (string button in buttons.Concat(new[] { "Start Game" })) Tap(button);
		Device.Wait(0.5f);
		Device.Tap(320, 500);
		Device.Wait(0.1f);
	}

	public static GameObject Ball { get { return GameObject.Find("ball"); } }
	/// <summary>Swipes, then lets the game run until the roll is scored and the ball is back.</summary>
	public static void Roll(float x1, float y1, float x2, float y2)
	{
		Device.Swipe(x1, y1, x2, y2, 0.2f);
		WaitFor(() => Ball.transform.position.z > 1);
		WaitFor(() => Ball.transform.position.z < 0.5f);
		Device.Frame();
	}
	public static int PinsStanding() { return Enumerable.Range(0, 10).Count(i => GameObject.Find("pin" + i) != null); }

	/// <summary>A chosen roll: moves that many standing pins out of the fall trigger and the ball into
	/// the end trigger, so the engine's trigger path reports them, and waits until it is scored.</summary>
	public static void Knock(int pins)
	{
		foreach (GameObject pin in Enumerable.Range(0, 10).Select(i => GameObject.Find("pin" + i)).Where(p => p != null).Take(pins).ToList())
			pin.transform.position = new Vector3(30, 1, pin.transform.position.z);
		Ball.transform.position = GameObject.Find("endTrigger").transform.position;
		Device.Frame();
		WaitFor(() => Ball.transform.position.z < 0.5f);
		Device.Frame();
	}
	/// <summary>A tap on the settled scorecard, which closes it.</summary>
	public static void CloseCard() { Device.Wait(0.5f); Device.Tap(320, 300); Device.Wait(0.7f); }
	/// <summary>Each roll in turn, the card closed after each but the last.</summary>
	public static void Rolls(params int[] pins)
	{
		for (int i = 0; i < pins.Length; i++)
		{
			if (i > 0) CloseCard();
			Knock(pins[i]);
		}
	}
	/// <summary>The scorecard's boxes and frame totals, as drawn.</summary>
	public static string[] Boxes() { return Device.Drawn.Where(d => d.kind == "label" && d.rect.width == 38).Select(d => d.text).ToArray(); }
	public static string[] Totals() { return Device.Drawn.Where(d => d.kind == "label" && d.rect.width == 110).Select(d => d.text).ToArray(); }
	public static string Term() { return Device.Drawn.Where(d => d.kind == "texture").Select(d => d.image).LastOrDefault(n => new[] { "strike", "spare", "double", "turkey", "gutterball" }.Contains(n)); }
}
