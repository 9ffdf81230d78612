/*
 * Tests that drive the game through the scenes GameScenes builds, using the helpers JobTests
 * inherits from SceneTest. Each one sets static game state (Data, GameControl, Options) or saved
 * PlayerPrefs directly to reach its case, waits frames, and checks found objects, static counters
 * and saved values. GameObject.Find returns only objects active in the hierarchy, and a destroyed
 * Object converts to false, so Assert.True and Assert.False on those results check shown and gone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job, through the scenes as the program builds them.
public class JobTests : SceneTest {
	[Fact]
	public void TitleLoadsTheSaveAndOpensEachScene() {
		PlayerPrefs.SetInt("Record", 1234);
		PlayerPrefs.SetInt("Coins", 7);
		PlayerPrefs.SetInt("Sound", 0);
		PlayerPrefs.SetInt("Music", 0);
		Load("Title");
		Assert.Equal((1234, 7, 0, 0), (Data.oldRecord, Data.coins, Options.sound, Options.music));
		// Each button is paired with an object that its target scene builds and Title does not;
		// Title is reloaded each round because the tap leaves it, and Play being gone shows the
		// old scene was cleared.
		foreach (var (button, shown) in new[] { ("Play", "GameCamera"), ("Options", "OnOffMusic"), ("Credits", "Home") }) {
			Load("Title");
			Tap(button);
			Wait(Step);
			Assert.True(GameObject.Find(shown));
			Assert.False(GameObject.Find("Play"));
		}
	}

	[Fact]
	public void OptionsFlipTheSettingsAndHomeSavesThem() {
		PlayerPrefs.SetInt("Sound", 0);
		PlayerPrefs.SetInt("Music", 0);
		Load("Title");
		Tap("Options");
		Wait(Step);
		AudioSource music = GameObject.Find("_MusicFrontEnd").GetComponent<AudioSource>();
		// With music saved as 0, the front-end AudioSource starts silent; the flip raises it to
		// 0.5 with no scene change.
		Assert.Equal(0f, music.volume);
		Tap("OnOffMusic");
		Assert.Equal(1, Options.music);
		Assert.True(GameObject.Find("MusicOn") && !GameObject.Find("MusicOff"));
		Assert.Equal(0.5f, music.volume);
		Tap("OnOffSound");
		Assert.Equal(1, Options.sound);
		Assert.True(GameObject.Find("SoundOn") && !GameObject.Find("SoundOff"));
		Tap("Home");
		Wait(Step);
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("Music"), PlayerPrefs.GetInt("Sound")));
		Assert.True(GameObject.Find("Play"));
	}

	[Fact]
	public void CreditsHomeOpensTitle() {
		Load("Credits");
		Tap("Home");
		Wait(Step);
		Assert.True(GameObject.Find("Play"));
	}

	[Fact]
	public void TutorialShowsOnAFirstPlayUntilDismissed() {
		Data.oldRecord = 0;
		Load("Main");
		TextMesh score = GameObject.Find("Score").GetComponent<TextMesh>();
		Assert.True(GameObject.Find("Tutorial"));
		// Before the tutorial is dismissed the score text is empty; afterwards it reads eight
		// zeros.
		Assert.Equal("", score.text);
		Tap("SquareOK");
		Assert.False(GameObject.Find("Tutorial"));
		Assert.Equal("00000000", score.text);
	}

	[Fact]
	public void ChuteOnTimeScoresAndNoChuteLandsDazed() {
		Load("Main");
		Human first = NextDrop();
		Assert.Equal(1, GameControl.podUsed[first.thisPod]);
		// The drop is lined up on its pod: same x, and that pod is counted as used.
		Assert.True(Game.pods[first.thisPod].activeSelf);
		Assert.Equal(Game.pods[first.thisPod].transform.position.x, first.transform.position.x);
		WaitUntil(() => first.transform.position.y < Data.safe);
		Tap(first.gameObject);
		Assert.Equal((2, 400), (GameControl.chain, GameControl.score));
		WaitUntil(() => first.state != 1);
		Assert.Equal(3, first.state);
		Human second = NextDrop();
		WaitUntil(() => second.state != 0);
		Assert.Equal(2, second.state);
		WaitUntil(() => second.state != 2);
		Assert.Equal(3, second.state);
	}

	[Fact]
	public void EachWorkerDoesItsJobAndTheNextDropFollowsThePod() {
		Data.pods = 1;
		Load("Main");
		// With its script disabled, Engine.Frame skips the UFO's Update for the rest of the test.
		GameObject.Find("UFO").GetComponent<UFO>().enabled = false;
		PodLight light = Game.podLight[2];
		Human engineer = NextDrop();
		Assert.Equal(Human.Type.Engineer, engineer.type);
		WaitUntil(() => engineer.state == 3);
		Wait(Step);
		Assert.True(light.working.activeSelf);
		WaitUntil(() => engineer.state == 4);
		Wait(Step);
		Assert.Equal(1, GameControl.podReady[2]);
		Assert.True(light.done.activeSelf);
		Tap(engineer.gameObject);

		Human worker = NextDrop();
		Assert.Equal(Human.Type.Worker, worker.type);
		WaitUntil(() => worker.state == 3);
		Wait(Step);
		// Its one-in-three find is the next roll, and this seed finds.
		Random.InitState(1);
		WaitUntil(() => worker.state == 4);
		Wait(Step);
		Assert.Equal((0, 1), (GameControl.podReady[2], GameControl.podMined[2]));
		GameObject item = GameObject.FindGameObjectsWithTag("Item").Single();
		Tap(worker.gameObject);

		Human scientist = NextDrop();
		Assert.Equal(Human.Type.Scientist, scientist.type);
		WaitUntil(() => scientist.state == 4);
		Assert.Equal(0, GameControl.podMined[2]);
		// The scientist carries the item: it is reparented to the scientist and its Collider is
		// off, so a tap can no longer reach it.
		Assert.Same(scientist.transform, item.transform.parent);
		Assert.False(item.GetComponent<Collider>().enabled);
		Tap(scientist.gameObject);

		GameControl.podDamaged[2] = 1;
		Human mechanic = NextDrop();
		Assert.Equal(Human.Type.Mechanic, mechanic.type);
		WaitUntil(() => mechanic.state == 4);
		Assert.Equal(0, GameControl.podDamaged[2]);
	}

	[Fact]
	public void JetpackFreesThePodAndTheEscapeScores() {
		Load("Main");
		Human worker = NextDrop();
		WaitUntil(() => worker.state == 3);
		GameControl.chain = 3;
		Tap(worker.gameObject);
		// With chain 3, tapping the worker in state 3 drops the chain to 1 and leaves the state
		// alone; the later tap, in state 4, sets state 5, frees the pod and gives chain 2.
		Assert.Equal((1, 3), (GameControl.chain, worker.state));
		WaitUntil(() => worker.state == 4);
		Tap(worker.gameObject);
		Assert.Equal((5, 0, 2), (worker.state, GameControl.podUsed[worker.thisPod], GameControl.chain));
		int score = GameControl.score;
		// !worker turns true once the object is destroyed, since a destroyed Object tests as
		// false.
		WaitUntil(() => !worker);
		Assert.Equal(score + 400, GameControl.score);
	}

	[Fact]
	public void LaserRefusesWhileCoolingAndTheBackgroundResetsTheChain() {
		Load("Main");
		GameControl.chain = 3;
		Tap("Meteor");
		// The first shot raises chain 3 to 4 and scores 1000; the second, fired at once, scores
		// nothing and resets the chain to 1.
		Assert.Equal((4, 1000), (GameControl.chain, GameControl.score));
		Tap("Meteor");
		Assert.Equal((1, 1000), (GameControl.chain, GameControl.score));
		Wait(1.3f);
		GameControl.chain = 3;
		Tap("Background");
		Assert.Equal(1, GameControl.chain);
		Assert.True(GameControl.cooling > 1.9f);
	}

	[Fact]
	public void ItemsReleaseAnAlienOrScoreWhenCarriedAway() {
		Load("Main");
		// Seed 0 rolls the Egg, which has an action; seed 1 the Gem, which has none.
		Random.InitState(0);
		GameControl.podMined[0] = 1;
		GameControl.spawnItem = 0;
		Wait(Step);
		GameObject egg = GameObject.Find("Egg(Clone)");
		Tap(egg);
		Assert.False(egg);
		Assert.Equal(0, GameControl.podMined[0]);
		Alien alien = GameObject.Find("Alien(Clone)").GetComponent<Alien>();
		// x = -2 is pod 0's position, since the pods sit at -2 + i.
		Assert.Equal((3, -2f), (alien.state, alien.transform.position.x));

		Random.InitState(1);
		GameControl.spawnItem = 2;
		Wait(Step);
		GameObject gem = GameObject.Find("Gem(Clone)");
		GameControl.chain = 2;
		gem.transform.position = new Vector3(2f, 9.5f, 0f);
		Wait(Step);
		Assert.False(gem);
		Assert.Equal(1000, GameControl.score);
	}

	[Fact]
	public void MeteorCrossesAfterItsWaitShakingTheCameraAndScoresWhenHit() {
		Load("Main");
		Transform meteor = GameObject.Find("Meteor").transform, camera = GameObject.Find("GameCamera").transform;
		float start = Time.time;
		WaitUntil(() => meteor.position.x > -6f);
		// The meteor waits between 60 and 120 seconds before leaving x -6, and by then the camera
		// has moved off the origin.
		Assert.InRange(Time.time - start, 60f, 120f);
		Assert.True(Vector3.Distance(camera.position, new Vector3()) > 0f);
		GameControl.chain = 1;
		Tap(meteor.gameObject);
		Assert.Equal(500, GameControl.score);
		WaitUntil(() => meteor.position.x == -6f);
	}

	[Fact]
	public void GameOverShowsResultsThenSavesAndOffersReplayOrExit() {
		Data.oldRecord = 1000;
		Data.coins = 5;
		Load("Main");
		GameControl.score = 1001;
		GameControl.livesLeft = 0;
		Wait(Step);
		Assert.True(GameObject.Find("GameOver"));
		// Seven seconds into game over the results are shown but nothing is saved yet; two seconds
		// later the record and coins are written.
		Wait(7f);
		Assert.True(GameObject.Find("NewRecord") && !GameObject.Find("NoNewRecord"));
		// One coin per 400 points, rounded up.
		Assert.Equal(("1001", "3"), (Game.guiScript[0].text, Game.guiScript[1].text));
		Assert.False(GameObject.Find("Square02Replay"));
		Assert.Equal(0, PlayerPrefs.GetInt("Record"));
		Wait(2f);
		// 1001 / 400 = 2.5, rounded up to 3 coins, and 5 + 3 = 8 are saved.
		Assert.Equal((1001, 8), (PlayerPrefs.GetInt("Record"), PlayerPrefs.GetInt("Coins")));
		Tap("Square02Replay");
		Wait(Step);
		Assert.Equal((0, 3), (GameControl.score, GameControl.livesLeft));
		Assert.False(GameObject.Find("GameOver"));
		// A score equal to the record is no new record, and whole coins are not rounded up.
		Data.oldRecord = 1200;
		GameControl.score = 1200;
		GameControl.livesLeft = 0;
		WaitUntil(() => GameObject.Find("Square01Exit"));
		Assert.True(GameObject.Find("NoNewRecord") && !GameObject.Find("NewRecord"));
		// 1200 / 400 = 3 exactly, so 3 more coins: 8 + 3 = 11.
		Assert.Equal((1200, 11), (PlayerPrefs.GetInt("Record"), PlayerPrefs.GetInt("Coins")));
		Tap("Square01Exit");
		Wait(Step);
		Assert.True(GameObject.Find("Play"));
	}
}
