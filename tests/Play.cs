using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Reads what the stand-in's last frame drew, as a player sees the screen.</summary>
static class Play
{
	public static bool Shows(string text) { return Device.Drawn.Any(d => d.text == text); }
	public static string[] Texts() { return Device.Drawn.Select(d => d.text).ToArray(); }
	/// <summary>Taps the middle of what shows the text.</summary>
	public static void Tap(string text)
	{
		Rect r = Device.Drawn.Last(d => d.text == text && d.kind == "button").rect;
		Device.Tap(r.x + r.width / 2, r.y + r.height / 2);
	}
}
