// The host's frame loop and the player's input: typed commands turned into frames, clicks and swipes,
// and the screen printed on demand. The tests drive the game through the same commands.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Player
{
	static string lastLine;
	static int loads;
	// False while a scene just loaded has not drawn its first frame.
	static bool drawn;

	// Where the game's lines go; the console unless a test takes them.
	public static Action<string> Output = Console.WriteLine;

	// A new player: the scenes and prefabs made, the Start scene loaded. dataPath null keeps Unity's folder.
	public static void Start(int language, string dataPath)
	{
		Host.Reset();
		Host.Output = Print;
		if (dataPath != null) Application.persistentDataPath = dataPath;
		Scenes.Language = language;
		Prefabs.Build();
		Scenes.Build();
		Host.LoadScene(0);
		loads = Host.Loads;
		Output("loaded " + Application.loadedLevelName + " (0)");
		Frame();
	}

	// Like Unity's console with Collapse on: a line repeated frame after frame is printed once.
	static void Print(string line)
	{
		if (line != lastLine) Output(line);
		lastLine = line;
	}

	static void Frame(Action input = null)
	{
		Host.Frame(input);
		drawn = Host.Loads == loads;
		if (!drawn)
		{
			loads = Host.Loads;
			Output("loaded " + Application.loadedLevelName + " (" + Application.loadedLevel + ")");
		}
	}

	// The pointer at a point of the screen given from the top-left, as the GUI rectangles are printed.
	static void Mouse(float x, float y, bool held)
	{
		Input.SetMouse(new Vector3(x, Screen.height - y, 0), held);
		Frame();
	}

	// Runs one command; false once the game quits.
	public static bool Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0f).ToArray();
		switch (words[0])
		{
			case "click" when n.Length == 2:
				Mouse(n[0], n[1], true);
				Mouse(n[0], n[1], false);
				break;
			case "swipe" when n.Length == 4:
				Mouse(n[0], n[1], true);
				Mouse(n[2], n[3], true);
				Mouse(n[2], n[3], false);
				break;
			case "press" when words.Length == 2:
				UIButton button = Host.Objects.Where(o => o.name == words[1] && o.activeInHierarchy).Select(o => o.GetComponent<UIButton>()).FirstOrDefault(b => b != null);
				if (button == null) Output("no button " + words[1]);
				else if (!button.enabled) Output("button " + words[1] + " is disabled");
				Frame(button != null && button.enabled ? button.Click : null);
				break;
			case "key" when words.Length == 2 && words[1] == "escape":
				Input.PressKey(KeyCode.Escape);
				Frame();
				break;
			case "wait" when n.Length == 1:
				for (int i = 0; i < Math.Round(n[0] / Host.FixedStep) && !Host.QuitRequested; i++) Frame();
				break;
			case "show":
				Output(Show());
				break;
			case "quit":
				return false;
			default:
				Output("commands: click X Y | swipe X1 Y1 X2 Y2 | press NAME | key escape | wait SECONDS | show | quit");
				break;
		}
		// As in Unity, a scene loaded by the command is on screen at once.
		while (!drawn && !Host.QuitRequested) Frame();
		if (Host.QuitRequested) Output("quit");
		return !Host.QuitRequested;
	}

	// The screen: the last frame's GUI, the NGUI labels, popups and disabled buttons, the texts, the enemies and their missiles.
	public static string Show()
	{
		StringBuilder s = new StringBuilder("scene " + Application.loadedLevelName + " (" + Application.loadedLevel + ")\n");
		foreach (GUIRecord r in GUI.Drawn) s.Append(r).Append('\n');
		foreach (GameObject o in Host.Objects.Where(o => o.activeInHierarchy))
		{
			UILabel label = o.GetComponent<UILabel>();
			if (label != null && label.enabled && label.text != "") s.Append("label " + o.name + ": " + label.text + "\n");
			// A spring after the first sends the menu away (PauseButton's springUp).
			if (o.GetComponents<UITweener>().Any(t => t.enabled) || o.GetComponents<SpringPosition>().Take(1).Any(t => t.enabled))
				s.Append("popup " + o.name + "\n");
			UIButton button = o.GetComponent<UIButton>();
			if (button != null && !button.enabled) s.Append("disabled button " + o.name + "\n");
			GUIText text = o.GetComponent<GUIText>();
			if (text != null && text.enabled && text.text != "") s.Append("text " + text.text + "\n");
		}
		foreach (GameObject o in Host.Objects.Where(o => o.activeInHierarchy))
		{
			string name = o.name.Replace("(Clone)", "");
			if (o.tag != "enemy" && !Prefabs.Missiles.Contains(name)) continue;
			Vector3 p = Camera.main.WorldToScreenPoint(o.transform.position);
			s.Append((o.tag == "enemy" ? "enemy " : "missile ") + name + " " + (int)Math.Round(p.x) + " " + (int)Math.Round(Screen.height - p.y) + "\n");
		}
		s.Append("enemies " + GameObject.FindGameObjectsWithTag("enemy").Length);
		return s.ToString();
	}
}
