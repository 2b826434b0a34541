using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The player's side of the engine: runs frames and turns each command into the input the game's
/// scripts get (NGUI clicks and presses, FingerGestures taps and swipes, keys).
/// </summary>
public static class Host
{
	public static string Execute(string line)
	{
		string[] words = line.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return null;
		string arg = words.Length > 1 ? words[1].Trim() : null;
		switch (words[0])
		{
			case "wait":
				float seconds;
				if (arg == null || !float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0)
					return "wait takes a number of seconds";
				Engine.Run(seconds);
				return string.Format(CultureInfo.InvariantCulture, "time {0:0.0} s", Time.time);
			case "click":
			case "press":
			case "release":
				return Send(arg, go => words[0] == "click" ? UICamera.Click(go) : words[0] == "press" ? UICamera.Press(go) : UICamera.Release(go));
			case "tap":
				if (arg == null) { FingerGestures.Tap(null); Engine.Frame(); return null; }
				return Send(arg, go => { FingerGestures.Tap(go); return true; });
			case "swipe":
				if (arg != "left" && arg != "right") return "swipe takes left or right";
				FingerGestures.Swipe(arg == "left" ? FingerGestures.SwipeDirection.Left : FingerGestures.SwipeDirection.Right);
				Engine.Frame();
				return null;
			case "key":
				if (arg != "space") return "the only key is space";
				UnityEngine.Input.PressKey(KeyCode.Space);
				Engine.Frame();
				return null;
			case "show":
				GameObject shown = Find(arg);
				return shown ? Show(shown) : NotFound(arg);
			default:
				return "unknown command: " + words[0];
		}
	}

	static string NotFound(string path) { return path == null ? "a path is needed" : "there is no " + path; }

	// Sends the input to the object at path when it is active, then runs one frame.
	static string Send(string path, Func<GameObject, bool> send)
	{
		GameObject go = Find(path);
		if (!go) return NotFound(path);
		if (!go.activeInHierarchy || !send(go)) return path + " is not active";
		Engine.Frame();
		return null;
	}

	/// <summary>The object at path from the scene root; when there is none, an object made at run time
	/// with no parent, found by its own name.</summary>
	public static GameObject Find(string path)
	{
		if (string.IsNullOrEmpty(path)) return null;
		Transform found = GameScene.Root ? Walk(GameScene.Root.transform, path) : null;
		if (found) return found.gameObject;
		string[] parts = path.Split(new[] { '/' }, 2);
		foreach (GameObject root in Engine.Roots)
			if (root.name == parts[0] && root != GameScene.Root)
			{
				if (parts.Length == 1) return root;
				found = Walk(root.transform, parts[1]);
				if (found) return found.gameObject;
			}
		return null;
	}

	// Follows path from t one child a segment; a segment NAME#N picks the N-th child of that name.
	static Transform Walk(Transform t, string path)
	{
		foreach (string part in path.Split('/'))
		{
			int mark = part.LastIndexOf('#'), n;
			string name = part;
			if (mark < 0 || !int.TryParse(part.Substring(mark + 1), out n)) n = 1;
			else name = part.Substring(0, mark);
			Transform next = null;
			foreach (Transform c in t)
				if (c && c.name == name && --n == 0) { next = c; break; }
			if (!next) return null;
			t = next;
		}
		return t;
	}

	public static string Show(GameObject go)
	{
		StringBuilder text = new StringBuilder();
		Transform t = go.transform;
		text.AppendFormat("{0}: {1}, position {2}, rotation {3}, scale {4}", PathOf(go), go.activeInHierarchy ? "active" : "not active",
			t.position, t.rotation.eulerAngles, t.localScale);
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is UILabel label) text.AppendFormat("; label \"{0}\"", label.text.Replace("\n", "\\n"));
			else if (c is UISprite sprite) text.AppendFormat("; sprite {0}", sprite.spriteName);
			else if (c is UISlider slider) text.AppendFormat(CultureInfo.InvariantCulture, "; slider {0:0.##}", slider.value);
			else if (c is UIButton button) text.AppendFormat("; button {0}", button.state);
			else if (c is ParticleSystem ps) text.AppendFormat("; particles {0}{1}", ps.particleCount, ps.isPlaying ? " playing" : "");
			else if (c is Renderer r) text.AppendFormat("; renderer {0} {1}", r.sortingLayerName, r.sortingOrder);
		}
		return text.ToString();
	}

	static string PathOf(GameObject go)
	{
		List<string> names = new List<string>();
		for (Transform t = go.transform; t && t.gameObject != GameScene.Root; t = t.parent) names.Insert(0, t.name);
		return string.Join("/", names);
	}
}
