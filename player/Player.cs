// The player's commands: frames, GUI clicks, sliders, keys, the mouse on objects, and the listing of
// what the GUI drew and what was logged.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public class Player
{
	public const string Help = @"Commands, one a line:
  frames [N]          run N frames (1 if no N); a frame is 0.02 s
  click TEXT | #N     click the GUI control with that text, tooltip or style, or number N of the listing
  rclick TEXT | #N    the same with the right mouse button
  slide TEXT|#N V     move a slider to the value V
  press KEY           press and release a key (space, escape, a, left shift, 1, [1] ...)
  hold KEY            hold a key down until release
  release KEY         let it go
  point NAME | #N     put the mouse over an object (its name or number in 'objects'); 'point' alone: over nothing
  left NAME | #N      click an object with the left button
  right NAME | #N     click an object with the right button
  objects             list the scene's objects
  help                this text
  quit                end the player
";

	/// <summary>
	/// Scenes must be registered before the load, since LoadScene looks the name up among the
	/// scenes Register fills; one frame then runs so the menu's controls are in the listing.
	/// </summary>
	public string Start()
	{
		Scenes.Register();
		PlayerLoop.LoadScene("Main Menu");
		PlayerLoop.Frame();
		return Report();
	}

	public string Run(string line)
	{
		// Splits at the first space only, so the argument keeps its inner spaces: "click New Game"
		// gives verb "click" and argument "New Game". Only the verb is lowercased.
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string verb = words[0].ToLowerInvariant(), arg = words.Length > 1 ? words[1].Trim() : "";
		switch (verb)
		{
			case "": return "";
			case "help": return Help;
			case "quit": PlayerLoop.quit = true; return "";
			case "objects": return Objects();
			case "frame":
			case "frames":
				// No argument means one frame; a negative number runs none but still reports, and
				// a non-number reports nothing.
				if (!int.TryParse(arg == "" ? "1" : arg, out int n)) return "frames takes a number.\n";
				Frames(n);
				break;
			case "click":
			case "rclick":
				{
					Control c = FindControl(arg);
					if (c == null) return "No control \"" + arg + "\" in the listing.\n";
					// Button 0 is the left, 1 the right; the point comes from Free, so a control
					// half hidden under an earlier one is still reached.
					PlayerLoop.ClickGUI(Free(c), verb == "click" ? 0 : 1);
					Frames(2);
					break;
				}
			case "slide":
				{
					// The value follows the last space, so the control part may hold spaces:
					// "slide #3 0.5" gives "#3" and "0.5". With no space, cut is -1 and the
					// command is refused.
					int cut = arg.LastIndexOf(' ');
					Control c = cut > 0 ? FindControl(arg.Substring(0, cut)) : null;
					// The value is parsed with the invariant culture, so "0.5" reads the same
					// under any locale.
					if (c == null || c.kind != "Slider" || !float.TryParse(arg.Substring(cut + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out float v))
						return "slide takes a slider of the listing and a value.\n";
					// The GUI stub's HorizontalSlider takes this rect as its target when x, y and
					// width match, and it clamps the value to the slider's range.
					PlayerLoop.Slide(c.rect, v);
					Frames(2);
					break;
				}
			case "press": PlayerLoop.PressKey(arg); Frames(2); break;
			case "hold": PlayerLoop.HoldKey(arg); Frames(1); break;
			case "release": PlayerLoop.ReleaseKey(arg); Frames(1); break;
			case "point":
			case "left":
			case "right":
				{
					// "point" with no argument aims at nothing; "left" or "right" with none go
					// through FindObject, where an empty prefix matches the first object.
					GameObject go = arg == "" && verb == "point" ? null : FindObject(arg);
					if (go == null && arg != "") return "No object \"" + arg + "\" in the scene.\n";
					if (verb == "point") PlayerLoop.PointAt(go);
					else PlayerLoop.ClickObject(go, verb == "left" ? 0 : 1);
					Frames(verb == "point" ? 1 : 2);
					break;
				}
			default: return "Unknown command \"" + verb + "\"; 'help' lists them.\n";
		}
		return Report();
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n && !PlayerLoop.quit; i++) PlayerLoop.Frame();
	}

	static Control FindControl(string arg)
	{
		List<Control> all = PlayerLoop.Controls;
		// #N indexes the whole listing of the last frame, the numbers Report prints; out of range
		// gives null. A "#" without a number is searched as text.
		if (arg.StartsWith("#") && int.TryParse(arg.Substring(1), out int n)) return n >= 0 && n < all.Count ? all[n] : null;
		Func<Control, bool> clickable = c => c.kind == "Button" || c.kind == "Toggle" || c.kind == "Slider";
		// Three passes over buttons, toggles and sliders: exact text or tooltip, then style name,
		// then a case-insensitive prefix. The first control drawn wins a pass, so "new" finds "New
		// Game" only in the third.
		foreach (Func<Control, bool> test in new Func<Control, bool>[] {
			c => clickable(c) && (c.text == arg || c.tooltip == arg),
			c => clickable(c) && c.style == arg,
			c => clickable(c) && (c.text.StartsWith(arg, StringComparison.OrdinalIgnoreCase) || c.tooltip.StartsWith(arg, StringComparison.OrdinalIgnoreCase)) })
		{
			Control found = all.FirstOrDefault(test);
			if (found != null) return found;
		}
		return null;
	}

	// Where a person clicks a control: its middle, or else the first point of it that no clickable control drawn before covers.
	static Rect Free(Control c)
	{
		// Only earlier controls matter, since the GUI stub's Pressed gives a click to the first
		// control in drawing order that holds the point.
		List<Control> before = PlayerLoop.Controls.TakeWhile(o => o != c).Where(o => o.kind == "Button" || o.kind == "Toggle" || o.kind == "Slider").ToList();
		// Up to 25 points, middle first: a 100x40 button at (0,0) with an earlier button over x 40
		// to 70 fails (50,20) and is clicked at (25,20).
		float[] at = { 0.5f, 0.25f, 0.75f, 0.1f, 0.9f };
		foreach (float fy in at)
			foreach (float fx in at)
			{
				float x = c.rect.x + c.rect.width * fx, y = c.rect.y + c.rect.height * fy;
				if (!before.Any(o => x >= o.rect.x && x < o.rect.x + o.rect.width && y >= o.rect.y && y < o.rect.y + o.rect.height)) return new Rect(x, y, 0, 0);
			}
		return c.rect;
	}

	static GameObject FindObject(string arg)
	{
		List<GameObject> all = PlayerLoop.Objects.ToList();
		// Indices follow PlayerLoop.Objects, the order in which 'objects' numbers them.
		if (arg.StartsWith("#") && int.TryParse(arg.Substring(1), out int n)) return n >= 0 && n < all.Count ? all[n] : null;
		return all.FirstOrDefault(go => go.name == arg) ?? all.FirstOrDefault(go => go.name.StartsWith(arg, StringComparison.OrdinalIgnoreCase));
	}

	static string Objects()
	{
		StringBuilder s = new StringBuilder();
		int i = 0;
		foreach (GameObject go in PlayerLoop.Objects)
		{
			IEnumerable<string> scripts = PlayerLoop.Scripts(go).Select(mb => mb.GetType().Name);
			s.Append("#" + i++ + " " + go.name + " " + go.transform.position + (scripts.Any() ? " [" + string.Join(", ", scripts) + "]" : "") + "\n");
		}
		return s.ToString();
	}

	// What the GUI drew on the last frame (textures and blank boxes left out) and what was logged since.
	public static string Report()
	{
		StringBuilder s = new StringBuilder("-- frame " + PlayerLoop.frameCount + ", scene " + PlayerLoop.scene + " --\n");
		List<Control> all = PlayerLoop.Controls;
		// i counts every control, hidden ones too, so the numbers shown match FindControl's #N.
		for (int i = 0; i < all.Count; i++)
		{
			Control c = all[i];
			bool clickable = c.kind == "Button" || c.kind == "Toggle" || c.kind == "Slider";
			// Controls with no text and no tooltip, such as textures, are left out; buttons,
			// toggles and sliders always show.
			if (!clickable && c.text == "" && c.tooltip == "") continue;
			s.Append("#" + i + " " + c.kind);
			if (c.text != "") s.Append(" \"" + c.text.Replace("\n", "\\n") + "\"");
			if (c.tooltip != "") s.Append(" [" + c.tooltip.Replace("\n", "\\n") + "]");
			if (c.style != "") s.Append(" (" + c.style + ")");
			if (c.kind == "Toggle") s.Append(c.value > 0 ? " on" : " off");
			if (c.kind == "Slider") s.Append(" = " + c.value.ToString(CultureInfo.InvariantCulture));
			s.Append("\n");
		}
		foreach (string line in PlayerLoop.log) s.Append("log: " + line + "\n");
		PlayerLoop.log.Clear();
		return s.ToString();
	}
}
