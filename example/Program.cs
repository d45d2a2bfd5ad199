// The host example: plays the part of the phone. It starts the game at level "startup" on the
// engine stand-in, reads one command a line, runs frames at 60 a second and prints the screen.
using System;
using System.Globalization;
using UnityEngine;

class Program
{
	const string Usage = "usage: tap X Y | swipe X1 Y1 X2 Y2 [SECONDS] | escape | type TEXT | wait SECONDS | background | quit";

	static int Main(string[] args)
	{
		string prefs = "playerprefs.txt";
		for (int i = 0; i + 1 < args.Length; i++) if (args[i] == "--prefs") prefs = args[i + 1];
		Device.Start(prefs);
		Settle();
		string line;
		while (!Device.Quitted && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			if (Run(line)) Settle();
			else Console.WriteLine(Usage);
		}
		return 0;
	}

	static bool Run(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] n = new float[w.Length];
		for (int i = 1; i < w.Length; i++) if (!float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i])) n[i] = float.NaN;
		bool numbers = Array.TrueForAll(n, v => !float.IsNaN(v));
		switch (w.Length == 0 ? "" : w[0])
		{
			case "tap" when w.Length == 3 && numbers: Device.Tap(n[1], n[2]); return true;
			case "swipe" when (w.Length == 5 || w.Length == 6) && numbers: Device.Swipe(n[1], n[2], n[3], n[4], w.Length == 6 ? n[5] : 0.2f); return true;
			case "escape" when w.Length == 1: Device.Escape(); return true;
			case "type":
				if (!Device.Type(line.Trim().Length > 4 ? line.Trim().Substring(5) : "")) Console.WriteLine("no keyboard is open: tap a name first");
				return true;
			case "wait" when w.Length == 2 && numbers && n[1] >= 0: Device.Wait(n[1]); return true;
			case "background" when w.Length == 1: Device.Background(); return true;
		}
		return false;
	}

	/// <summary>A few frames for the screen to settle, then the screen and what happened.</summary>
	static void Settle()
	{
		Device.Wait(0.1f);
		Console.WriteLine("== level " + Application.loadedLevelName);
		foreach (GUI.Drawn d in Device.Drawn)
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0,-8}{1,-40}at {2:0},{3:0} size {4:0}x{5:0}", d.kind,
				(d.text == null ? "" : "\"" + d.text.Replace("\n", "\\n") + "\" ") + (d.image == null ? "" : "[" + d.image + "]"), d.rect.x, d.rect.y, d.rect.width, d.rect.height));
		foreach (string what in Device.TakeHappened()) Console.WriteLine("-- " + what);
	}
}
