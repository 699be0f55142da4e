/*
 * Drives the game from a text console: it builds the main menu, runs its first frame, then reads
 * one command a line and hands it to Host. After each command it reports a failed command, a level
 * change or an opened web page, and it stops on a quit request.
 */
using System;
using UnityEngine;

/// <summary>
/// Starts the game at the main menu and reads commands, one a line, from standard input.
/// </summary>
public static class Program
{
	const string Help = "commands: show | click NAME | hold NAME | release | steer DEG | speed KMH [DEG] | key NAME | axis NAME VALUE | frames N | trigger NAME [CAR] | collide NAME [CAR] | quit";

	public static void Main()
	{
		Host.Load(0);
		// This first frame fills GUI.drawn, so the first click can find the menu's buttons.
		Host.Frames(1);
		Console.WriteLine("scene 0 (main menu); " + Help);
		int scene = 0;
		string line;
		while((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0) continue;
			string arg = words.Length > 1 ? words[1].Trim() : "";
			// "speed 120 15" gives name "120" and second "15"; click and hold take the whole of
			// arg instead.
			string[] names = arg.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			string name = names.Length > 0 ? names[0] : "", second = names.Length > 1 ? names[1].Trim() : null;
			bool done = true;
			switch(words[0])
			{
				case "show": Console.WriteLine(string.Join(Environment.NewLine, Host.Show())); break;
				case "click": done = Host.Click(arg); break;
				case "hold": done = Host.Hold(arg); break;
				case "release": Host.Release(); break;
				case "steer": done = float.TryParse(arg, out float degrees) && Host.Steer(degrees); break;
				case "speed":
					float off = 0;
					// The player's car exists only in a race scene, since Load sets player to null
					// first.
					if(done = float.TryParse(name, out float kmh) && (second == null || float.TryParse(second, out off)) && Host.player != null) Host.Speed(kmh, off);
					break;
				case "key": if(done = arg != "") Host.Key(arg); break;
				case "axis": if(done = float.TryParse(second, out float value)) Host.Axis(name, value); break;
				case "frames": if(done = int.TryParse(arg, out int n)) Host.Frames(n); break;
				case "trigger": done = Host.Trigger(name, second); break;
				case "collide": done = Host.Collide(name, second); break;
				case "quit": return;
				// An unknown word leaves done true, so only the help is printed.
				default: Console.WriteLine(Help); break;
			}
			if(!done) Console.WriteLine("cannot " + line.Trim() + " here");
			if(Application.loadedLevel != scene) Console.WriteLine("scene " + (scene = Application.loadedLevel));
			if(Application.openedURL != null) Console.WriteLine("opened " + Application.openedURL);
			// Cleared here so each opened page is reported once.
			Application.openedURL = null;
			if(Application.quitRequested)
			{
				Console.WriteLine("quit");
				return;
			}
		}
	}
}
