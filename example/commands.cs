using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Does Unity's part: runs frames and takes typed commands, one a line, then tells what the screen
/// shows. A loadobj button name is sent to loadobj's object as an NGUI button does, when it is shown; `wait SECONDS`,
/// `frame SECONDS` (how long a frame lasts), `axis NAME VALUE`, `touch PHASE` / `touch none` and
/// `key NAME` run frames with that input.
/// </summary>
public static class commands
{
	public static loadobj main;
	public static bool quit;

	static commands() { Application.quitting += () => quit = true; }

	public static void Start()
	{
		main = scene.Build();
		quit = false;
	}

	public static string Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return Screen();
		try
		{
			switch (w[0])
			{
			case "wait":
				for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Host.frameTime); i > 0 && !quit; i--)
					Host.Frame();
				return Screen();
			case "frame":
				Host.frameTime = float.Parse(w[1], CultureInfo.InvariantCulture);
				break;
			case "axis":
				Input.axes[w[1]] = float.Parse(w[2], CultureInfo.InvariantCulture);
				break;
			case "touch":
				Input.touch = w[1] == "none" ? null : Enum.Parse<TouchPhase>(w[1], true);
				break;
			case "key":
				Input.keyUp = Enum.Parse<KeyCode>(w[1], true);
				break;
			default:
				// Only a button shown can be clicked, and not while its collider is off.
				UILabel button = Panels().SelectMany(Labels).FirstOrDefault(l => l.name == w[0]);
				if (button == null || typeof(loadobj).GetMethod(w[0]) == null) return "no such button on screen: " + w[0] + "\n";
				BoxCollider box = button.transform.parent.GetComponent<BoxCollider>();
				if (box != null && !box.enabled) return "not clickable yet: " + w[0] + "\n";
				main.SendMessage(w[0]);
				break;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			return "? " + line + "\n";
		}
		Host.Frame();
		return Screen();
	}

	static IEnumerable<UIPanel> Panels() => main.PanelArr.Where(p => p.gameObject.activeInHierarchy && p.alpha > 0);
	static IEnumerable<UILabel> Labels(UIPanel p) => p.GetComponentsInChildren<UILabel>().Where(l => l.gameObject.activeInHierarchy);

	// The panels shown (active, alpha above 0) and the text of their active labels.
	public static string Screen()
	{
		var s = new StringBuilder();
		foreach (UIPanel p in Panels())
		{
			s.AppendLine("== " + p.name + (p.alpha < 1 ? $" (fading, alpha {p.alpha:f2})" : ""));
			foreach (UILabel l in Labels(p))
				s.AppendLine("   " + l.name + ": " + l.text);
		}
		return s.ToString();
	}
}
