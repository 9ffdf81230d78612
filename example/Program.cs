// The host: does Unity's part for the game. It loads the Title scene, runs frames of 1/60 s and
// reads typed commands until input ends: tap NAME [N], wait SECONDS, look.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

const float step = 1f / 60f;
GameScenes.Register();
Application.LoadLevel("Title");
Engine.Frame(step);
Engine.Frame(step);
string line;
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	switch (words.FirstOrDefault()) {
	case "tap" when words.Length > 1:
		// The N-th active object of that name that a touch can hit, then two frames, so that a
		// scene it loads has started.
		int n = words.Length > 2 ? int.Parse(words[2]) : 1;
		GameObject target = Engine.Objects.Where(g => g.name == words[1] && g.activeInHierarchy
			&& g.GetComponent<Collider>() is Collider c && c.enabled).Skip(n - 1).FirstOrDefault();
		if (target == null) {
			Console.WriteLine("nothing to tap: " + line.Trim());
		} else {
			Engine.Tap(target);
			Engine.Frame(step);
			Engine.Frame(step);
		}
		break;
	case "wait" when words.Length > 1:
		for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / step); i > 0; i--)
			Engine.Frame(step);
		break;
	case "look":
		// The screen: each shown object with its position and text.
		foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy)) {
			Renderer r = g.GetComponent<Renderer>();
			TextMesh t = g.GetComponent<TextMesh>();
			if ((r != null && r.enabled) || t != null)
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1:0.00} {2:0.00} {3}",
					g.name, g.transform.position.x, g.transform.position.y, t?.text).TrimEnd());
		}
		break;
	case null:
		break;
	default:
		Console.WriteLine("commands: tap NAME [N], wait SECONDS, look");
		break;
	}
}
