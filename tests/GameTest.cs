using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from the game's first state: the scripts' statics as they were at load, empty
/// saved preferences in a file of the test's own, and the clock running.
/// </summary>
public abstract class GameTest : IDisposable
{
	static readonly Dictionary<FieldInfo, object> initial = typeof(Menu).Assembly.GetTypes()
		.Where(t => !t.Name.Contains('<'))
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.ToDictionary(f => f, f => f.GetValue(null));

	protected readonly string prefs = Path.GetTempFileName();

	protected GameTest()
	{
		foreach(KeyValuePair<FieldInfo, object> pair in initial) pair.Key.SetValue(null, pair.Value);
		PlayerPrefs.path = prefs;
		Time.timeScale = 1;
		Application.openedURL = null;
		Application.quitRequested = false;
	}

	public void Dispose() { File.Delete(prefs); }

	/// <summary>Builds scene n and runs its first frame.</summary>
	protected static void Scene(int n)
	{
		Host.Load(n);
		Host.Frames(1);
	}

	protected static void Race(int lvl = 1)
	{
		LvlMenu.lvl = lvl;
		Scene(LvlMenu.loading + lvl);
	}

	protected static string Text(string name) { return Host.Find(name).GetComponent<GUIText>().text; }

	protected static int Drawn(string kind, string texture) { return GUI.drawn.Count(d => d.kind == kind && d.texture != null && d.texture.name == texture); }

	protected string Saved(string key) { return File.ReadAllLines(prefs).FirstOrDefault(l => l.StartsWith(key + "=")); }

	/// <summary>The wheel colliders VehicleControl made for the player's car: front right, front left, back right, back left.</summary>
	protected static List<WheelCollider> PlayerWheels() { return Engine.objects.FindAll(go => go.name == "WheelCollider").Select(go => go.GetComponent<WheelCollider>()).ToList(); }
}
