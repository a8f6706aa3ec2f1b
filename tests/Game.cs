// Starts each test from a fresh host on a scene the start registers, and drives it as the typed
// commands do. The game's statics are shared, so the tests do not run in parallel.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	static StringWriter log;

	public static void Start(string scene)
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		Const.Reset();
		Const.SelectedCharacter = Enums.CharacterType.Croc;
		AdMgr.ShowingCrossPromo = false;
		AdMgr.ShowAds = true;
		UnityEngine.Random.InitState(2);
		Scenes.Register();
		Console.SetOut(log = new StringWriter());
		Host.Load(scene);
	}

	/// <summary>Plays a command and returns the screen line.</summary>
	public static string Do(string command) { return Commands.Run(command); }

	/// <summary>The log since the last call.</summary>
	public static string Log()
	{
		string text = log.ToString();
		log.GetStringBuilder().Clear();
		return text;
	}

	/// <summary>The first active component of type T.</summary>
	public static T Find<T>() { return Host.All<T>()[0]; }

	/// <summary>Runs frames until the condition holds, at most the given seconds.</summary>
	public static void Until(Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds / Host.FrameTime && !condition(); i++) Host.Frame();
		Assert.True(condition());
	}
}
