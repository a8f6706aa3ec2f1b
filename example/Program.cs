// The start: registers the scenes, loads the first one and plays the typed commands, one a line,
// printing the screen line after each. At "quit" or the end of input it saves PlayerPrefs and exits.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		UnityEngine.Random.InitState(2);
		Host.Load(0);
		Console.WriteLine(Commands.Screen());
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			if (line.Trim().Length > 0) Console.WriteLine(Commands.Run(line));
		Host.Quit();
	}
}

public static class Commands
{
	/// <summary>Plays one command: tap, swipe left|right, click NAME, wait SECONDS.</summary>
	public static string Run(string line)
	{
		string[] words = line.Trim().Split(' ');
		string argument = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "tap":
				Host.Tap();
				break;
			case "swipe":
				if (argument != "left" && argument != "right") goto default;
				Host.Touch(500, TouchPhase.Began);
				Host.Touch(argument == "left" ? 300 : 700, TouchPhase.Ended);
				break;
			case "click":
				Button button = Host.All<Button>().Find(b => b.name == argument);
				if (button == null) Debug.LogError("no active button " + argument);
				Host.Frame(button ? button.onClick.Invoke : (System.Action)null);
				break;
			case "wait":
				float seconds;
				if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) goto default;
				Host.Run(seconds);
				break;
			default:
				Debug.LogError("unknown command: " + line);
				break;
		}
		return Screen();
	}

	/// <summary>The scene, its active buttons, texts and digit rows, the labels drawn, the player's state and place.</summary>
	public static string Screen()
	{
		StringBuilder screen = new StringBuilder("[" + Application.loadedLevelName + "] buttons:");
		foreach (Button button in Host.All<Button>()) screen.Append(" " + button.name);
		screen.Append(" | texts:");
		foreach (Text text in Host.All<Text>())
			if (!string.IsNullOrEmpty(text.text)) screen.Append(" \"" + text.text.Replace("\n", " ") + "\"");
		screen.Append(" | digits:");
		foreach (ScoreSet score in Host.All<ScoreSet>()) screen.Append(" " + Row(score.digits));
		foreach (ClimbScoreSet score in Host.All<ClimbScoreSet>()) screen.Append(" " + Row(score.digits));
		screen.Append(" | labels: " + string.Join(" ", Host.labels));
		if (Application.loadedLevelName == "game" && Player.Instance)
		{
			Vector3 position = Player.Instance.transform.position;
			screen.Append(string.Format(CultureInfo.InvariantCulture, " | player: {0} at ({1:0.0}, {2:0.0})", Player.Instance.PlayerState, position.x, position.y));
		}
		return screen.ToString();
	}

	static string Row(GameObject[] digits)
	{
		StringBuilder row = new StringBuilder("[");
		foreach (GameObject digit in digits)
		{
			Sprite sprite = digit.GetComponent<Image>().sprite;
			row.Append(sprite ? sprite.name : "?");
		}
		return row.Append("]").ToString();
	}
}
