// The game's four scenes, built in code from its own classes with the objects and references that
// the scripts use. Art and sound are blank placeholders: empty Materials and named AudioClips.
// Prefabs sit under an inactive "Prefabs" object, where the game can't see them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Registers one builder per scene name in Engine.Scenes, each wrapped to print "scene: NAME"
/// first, and each builder lays out its scene and wires the scripts' fields by hand. Objects come
/// from stacked helpers: Make names, parents and places one, Shown adds a Renderer with a blank
/// Material, Tappable adds a Collider on top, and Hidden deactivates one. Sounds fills a script's
/// AudioClip fields and returns the script, so its other fields can be set in the same expression.
/// Register must run before any load, since Application.LoadLevel rejects a name not in the table.
/// </summary>
public static class GameScenes {
	public static void Register() {
		var builders = new Dictionary<string, Action> {
			{ "Title", BuildTitle }, { "Options", BuildOptions }, { "Credits", BuildCredits }, { "Main", BuildMain }
		};
		// A foreach variable is new on each pass in C#, so each closure keeps its own name and
		// builder rather than the last pair.
		foreach (var scene in builders)
			Engine.Scenes[scene.Key] = () => { Console.WriteLine("scene: " + scene.Key); scene.Value(); };
	}

	static void BuildTitle() {
		Sounds(MakeCamera("Main Camera").AddComponent<Title>());
		GameObject music = Make("_MusicFrontEnd", 0f, 0f);
		music.AddComponent<AudioSource>();
		music.AddComponent<Music>();
		music.AddComponent<MyUnitySingleton>();
		Tappable("Play", 0f, -1f).AddComponent<Button>();
		Tappable("Options", 0f, -2f).AddComponent<Button>();
		Tappable("Credits", 0f, -3f).AddComponent<Button>();
		Shown("TitleUFO", 0f, 2f).AddComponent<UFOTitle>();
		// Five stars from x = -2 to 2; i % 2 lifts every other one, so y runs 3.5, 4.5, 3.5, 4.5,
		// 3.5.
		for (int i = 0; i < 5; i++) Shown("Star", -2f + i, 3.5f + i % 2).AddComponent<Star>();
		GameObject analytics = Make("Analytics", 0f, 0f);
		// The tracker sits on the same object, and the Analytics script gets it through its
		// MyAnalytics field.
		analytics.AddComponent<Analytics>().MyAnalytics = analytics.AddComponent<GoogleAnalyticsV3>();
		Make("Orientation", 0f, 0f).AddComponent<AutoRotationDisabler>().DemandedOrientation = ScreenOrientation.Portrait;
	}

	static void BuildOptions() {
		Sounds(MakeCamera("Main Camera").AddComponent<MenuSound>());
		Tappable("OnOffMusic", -1f, 0f).AddComponent<Button>();
		Tappable("OnOffSound", 1f, 0f).AddComponent<Button>();
		Tappable("Home", 0f, -3f).AddComponent<Button>();
		MusicToggle music = Make("MusicIcon", -1f, 1f).AddComponent<MusicToggle>();
		music.on = Shown("MusicOn", 0f, 0f, music.gameObject);
		music.off = Shown("MusicOff", 0f, 0f, music.gameObject);
		SoundToggle sound = Make("SoundIcon", 1f, 1f).AddComponent<SoundToggle>();
		sound.on = Shown("SoundOn", 0f, 0f, sound.gameObject);
		sound.off = Shown("SoundOff", 0f, 0f, sound.gameObject);
	}

	static void BuildCredits() {
		Sounds(MakeCamera("Main Camera").AddComponent<MenuSound>());
		Tappable("Home", 0f, -3f).AddComponent<Button>();
	}

	static void BuildMain() {
		// Named GameCamera, yet MakeCamera tags it MainCamera, so Camera.main still returns its
		// Camera.
		GameObject camera = MakeCamera("GameCamera");
		GameControl game = Sounds(camera.AddComponent<GameControl>());
		camera.AddComponent<AnalyticsGame>().MyAnalytics = camera.AddComponent<GoogleAnalyticsV3>();
		GameObject music = Make("_MusicGame", 0f, 0f);
		music.AddComponent<AudioSource>();
		music.AddComponent<Music>();
		Shown("Sky", 0f, 0f).AddComponent<SkyScroll>();

		GameObject prefabs = Make("Prefabs", 0f, 0f);
		// Its children are not active in the hierarchy, but an Instantiate copy has no parent and
		// keeps the template's own active flag, which Shown and Tappable leave true, so copies are
		// live.
		prefabs.SetActive(false);
		// One Blast object is shared: every blast field below, both of the UFO's included, refers
		// to it.
		GameObject blast = Shown("Blast", 0f, 0f, prefabs);
		GameObject message = Shown("Message", 0f, 0f, prefabs);
		message.AddComponent<TextMesh>();
		message.AddComponent<Message>();
		GameObject alien = Tappable("Alien", 0f, 0f, prefabs);
		Animate(alien, 2);
		Sounds(alien.AddComponent<Alien>()).blast = blast;
		// In the order that GameControl drops them by the pod's state.
		game.human = new[] { Human.Type.Engineer, Human.Type.Worker, Human.Type.Mechanic, Human.Type.Scientist }.Select(type => {
			GameObject worker = Tappable(type.ToString(), 0f, 0f, prefabs);
			// Tagged so FindGameObjectsWithTag("Human") finds live copies; the templates stay out
			// because their parent is inactive.
			worker.tag = "Human";
			Animate(worker, 4);
			Human human = Sounds(worker.AddComponent<Human>());
			human.type = type;
			human.multiplier = 1f;
			human.blast = blast;
			human.message = message;
			human.jetPack = Shown("JetPack", 0f, -0.3f, worker);
			human.chute = Shown("Chute", 0f, 0.5f, worker);
			human.dazedQuad = Shown("Dazed", 0f, 0.4f, worker);
			return worker;
		}).ToArray();
		game.item = new[] { ("Gem", 500, (GameObject)null), ("Egg", 300, alien) }.Select(kind => {
			GameObject item = Tappable(kind.Item1, 0f, 0f, prefabs);
			item.tag = "Item";
			Item script = Sounds(item.AddComponent<Item>());
			script.score = kind.Item2;
			script.action = kind.Item3;
			script.message = message;
			script.blast = blast;
			return item;
		}).ToArray();

		game.pods = new GameObject[5];
		game.podLight = new PodLight[5];
		for (int i = 0; i < 5; i++) {
			game.pods[i] = Shown("Pod", -2f + i, -3.3f);
			// The light is a child 0.4 below its pod, so for i = 0 it sits at world (-2, -3.7);
			// thisNum records the pod's index.
			PodLight light = game.podLight[i] = Make("PodLight", 0f, -0.4f, game.pods[i]).AddComponent<PodLight>();
			light.thisNum = i;
			light.damaged = Shown("Damaged", 0f, 0f, light.gameObject);
			light.working = Shown("Working", 0f, 0f, light.gameObject);
			light.done = Shown("Done", 0f, 0f, light.gameObject);
		}

		GameObject ufo = Tappable("UFO", 0f, 3f);
		UFO ufoScript = Sounds(ufo.AddComponent<UFO>());
		ufoScript.shield = Shown("Shield", 0f, 0f, ufo);
		ufoScript.shield.AddComponent<BubbleScale>();
		// The shot is placed 3 below the UFO, at world y 0, and starts inactive; Hidden returns
		// the same object, so it can wrap Shown.
		ufoScript.shoot = Hidden(Shown("Shot", 0f, -3f, ufo));
		ufoScript.beam = Shown("Beam", 0f, -2f, ufo);
		ufoScript.blastA = blast;
		ufoScript.blastB = blast;
		ufoScript.message = message;
		ufoScript.alien = new[] { alien };

		GameObject meteor = Tappable("Meteor", -6f, 6f);
		Meteor meteorScript = Sounds(meteor.AddComponent<Meteor>());
		meteorScript.blast = blast;
		meteorScript.message = message;
		Make("Rock", 0f, 0f, meteor).AddComponent<MeteorTurn>();

		GameObject background = Make("Background", 0f, 0f);
		// A Collider but no Renderer: a tap can hit the background, while look, which lists only
		// rendered or text objects, leaves it out.
		background.AddComponent<Collider>();
		Sounds(background.AddComponent<Background>());

		game.tutorial = Shown("Tutorial", 0f, 0f);
		Sounds(Tappable("SquareOK", 0f, -2f, game.tutorial).AddComponent<Square>());
		// Index i gives x = i * 2 - 1: Square01Exit at -1 and Square02Replay at 1, both at y -5
		// and inactive.
		game.buttons = new[] { "Square01Exit", "Square02Replay" }.Select((name, i) => Hidden(Tappable(name, i * 2f - 1f, -5f))).ToArray();
		foreach (GameObject square in game.buttons) Sounds(square.AddComponent<Square>());
		// GameControl.gui by index: 0 score label, 1 score, 2 new record, 3 coins label, 4 coins,
		// 5 game over, 6 no new record.
		game.gui = new[] { "ScoreLabel", "FinalScore", "NewRecord", "CoinsLabel", "Coins", "GameOver", "NoNewRecord" }
			.Select((name, i) => Hidden(Shown(name, 0f, 2f - i * 0.5f))).ToArray();
		game.gui[2].AddComponent<NewRecord>();
		// guiScript[0] is the text of FinalScore (gui index 1) and guiScript[1] that of Coins (gui
		// index 4).
		game.guiScript = new[] { game.gui[1].AddComponent<TextMesh>(), game.gui[4].AddComponent<TextMesh>() };
		foreach (TextMesh text in game.guiScript) text.text = "0";
		// Eight letters from x -1.75 to 1.75 in steps of 0.5, centred on 0; they stay active with
		// their renderers off, so look lists none of them.
		game.wellDoneLetters = Enumerable.Range(0, 8).Select(i => Shown("Letter", -1.75f + i * 0.5f, 3f)).ToArray();
		foreach (GameObject letter in game.wellDoneLetters) letter.GetComponent<Renderer>().enabled = false;

		Lives lives = Make("Lives", 0.25f, 4.5f).AddComponent<Lives>();
		lives.lives = Enumerable.Range(0, Data.lives).Select(i => Shown("Life", i * 0.5f, 0f, lives.gameObject)).ToArray();
		lives.livesBack = Enumerable.Range(0, Data.lives).Select(i => Shown("LifeBack", i * 0.5f, 0f, lives.gameObject)).ToArray();
		GameObject score = Make("Score", 0f, 4.8f);
		score.AddComponent<TextMesh>();
		score.AddComponent<ScoreDisplay>();
		Shown("LaserBar", 0f, -4.5f).AddComponent<LazerCool>();
		Shown("SafetyZone", 0f, 0.5f).AddComponent<SafetyZone>();
	}

	static GameObject Make(string name, float x, float y, GameObject parent = null) {
		var made = new GameObject(name);
		if (parent != null) made.transform.parent = parent.transform;
		// The parent is set first because the Transform.parent setter keeps the world position;
		// localPosition written afterwards makes x and y relative to the parent.
		made.transform.localPosition = new Vector3(x, y, 0f);
		return made;
	}

	// A visible object: a Renderer with a blank material.
	static GameObject Shown(string name, float x, float y, GameObject parent = null) {
		GameObject shown = Make(name, x, y, parent);
		// Each call makes a new Material; an Instantiate copy keeps its template's Material rather
		// than getting a new one.
		shown.AddComponent<Renderer>().material = new Material();
		return shown;
	}

	static GameObject Tappable(string name, float x, float y, GameObject parent = null) {
		GameObject tappable = Shown(name, x, y, parent);
		tappable.AddComponent<Collider>();
		return tappable;
	}

	static GameObject Hidden(GameObject hidden) {
		hidden.SetActive(false);
		return hidden;
	}

	static GameObject MakeCamera(string name) {
		GameObject camera = Make(name, 0f, 0f);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		return camera;
	}

	// LoopFrames with the given number of sequences of two blank frames.
	static void Animate(GameObject animated, int sequences) {
		LoopFrames frames = animated.AddComponent<LoopFrames>();
		frames.animSpeed = 4f;
		frames.animSequence = Enumerable.Range(0, sequences).Select(i => {
			LoopAnim anim = animated.AddComponent<LoopAnim>();
			anim.animFrame = new[] { new Material(), new Material() };
			return anim;
		}).ToArray();
	}

	// Gives each AudioClip field a blank clip named after the field.
	static T Sounds<T>(T script) {
		// typeof(T) is the argument's static type, so AudioClip fields declared only in a subclass
		// are skipped; GetFields() returns public fields, inherited and static ones included, and
		// each clip's name is the field name, which PlayOneShot prints.
		foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(script, new AudioClip { name = field.Name });
		return script;
	}
}
