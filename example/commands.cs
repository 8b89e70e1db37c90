using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Does Unity's part: runs frames and takes typed commands, one a line, then tells what the screen
/// shows. A loadobj button name is sent to loadobj's object as an NGUI button does; `wait SECONDS`,
/// `axis NAME VALUE`, `touch PHASE` / `touch none` and `key NAME` run frames with that input.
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
				for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Time.fixedDeltaTime); i > 0 && !quit; i--)
					Host.Frame();
				return Screen();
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
				if (typeof(loadobj).GetMethod(w[0]) == null) return "no such button: " + w[0] + "\n";
				// A button whose collider is off takes no click.
				BoxCollider box = GameObject.Find(w[0])?.transform.parent?.GetComponent<BoxCollider>();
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

	// The panels shown (active, alpha above 0) and the text of their active labels.
	public static string Screen()
	{
		var s = new StringBuilder();
		foreach (UIPanel p in main.PanelArr)
		{
			if (!p.gameObject.activeInHierarchy || p.alpha <= 0) continue;
			s.AppendLine("== " + p.name + (p.alpha < 1 ? $" (fading, alpha {p.alpha:f2})" : ""));
			foreach (UILabel l in p.GetComponentsInChildren<UILabel>())
				if (l.gameObject.activeInHierarchy) s.AppendLine("   " + l.name + ": " + l.text);
		}
		return s.ToString();
	}
}
