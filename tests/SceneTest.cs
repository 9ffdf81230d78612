using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in static fields, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the scenes from the program's table and drives the engine stand-in's frames and taps.
public abstract class SceneTest {
	protected const float Step = 1f / 60f;

	protected SceneTest() {
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"));
		GameScenes.Register();
		UnityEngine.Random.InitState(1);
		Data.pods = 3;
		Data.oldRecord = 1;
		GameControl.cooling = 0f;
		UFO.abductDelay = false;
	}

	protected static void Load(string scene) {
		Application.LoadLevel(scene);
		Wait(2 * Step);
	}

	protected static void Wait(float seconds) {
		for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Engine.Frame(Step);
	}

	// Runs frames until the condition holds, for at most 300 seconds.
	protected static void WaitUntil(Func<bool> condition) {
		for (int i = 0; !condition(); i++) {
			Assert.True(i < 300 * 60, "timed out");
			Engine.Frame(Step);
		}
	}

	protected static void Tap(GameObject target) {
		Engine.Tap(target);
		Engine.Frame(Step);
	}

	protected static void Tap(string name) { Tap(GameObject.Find(name)); }

	protected static Human[] Humans() {
		return GameObject.FindGameObjectsWithTag("Human").Select(h => h.GetComponent<Human>()).ToArray();
	}

	protected static GameControl Game { get { return GameObject.Find("GameCamera").GetComponent<GameControl>(); } }

	// The next worker that GameControl drops.
	protected static Human NextDrop() {
		Human[] before = Humans();
		WaitUntil(() => Humans().Except(before).Any());
		Wait(Step);
		return Humans().Except(before).Single();
	}
}
