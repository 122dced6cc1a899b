using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a new game through the example's scenes and commands, in its own data folder, with a fixed seed.
public abstract class GameTest : IDisposable
{
	protected readonly List<string> Lines = new List<string>();
	/// <summary>
	/// A new folder per test keeps the database and prefs of one test out of the next.
	/// </summary>
	readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest() { Start(0); }

	protected void Start(int language)
	{
		Player.Output = Lines.Add;
		Player.Start(language, dataPath);
		// The seed is set after every Start, so a restarted game repeats the same rolls.
		UnityEngine.Random.InitState(7);
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands) Player.Run(command);
	}

	protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	protected static string Label(string name) { return Find<UILabel>(name).text; }

	protected static object Field(object script, string name)
	{
		return script.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(script);
	}

	protected static int Enemies { get { return GameObject.FindGameObjectsWithTag("enemy").Length; } }

	public void Dispose()
	{
		// Any error the host logged fails the test.
		Assert.Empty(Host.Errors);
		// The player is moved off dataPath before that folder is deleted.
		Player.Start(0, Path.GetTempPath());
		Directory.Delete(dataPath, true);
	}
}
