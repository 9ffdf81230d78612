using UnityEngine;
using Xunit;

// The UFO and its aliens, with one pod in play so that the UFO's target is known.
public class UfoTests : SceneTest {
	GameObject ufo;

	// A ready worker on the one pod, and the UFO's pass begun, shields up.
	Human ReadyWorkerAsTheUfoComes() {
		Data.pods = 1;
		Load("Main");
		ufo = GameObject.Find("UFO");
		Human worker = NextDrop();
		WaitUntil(() => worker.state == 4 && ufo.GetComponent<UFO>().shield.activeSelf);
		return worker;
	}

	[Fact]
	public void AlienFromTheUfoLandsEatsAWorkerInReachAndScoresWhenHit() {
		Human worker = ReadyWorkerAsTheUfoComes();
		// The pod reads free and no drop comes, so the UFO drops an alien unless it rolls a shot;
		// seed 1 doesn't.
		GameControl.tutorialLevel = 0;
		GameControl.podUsed[2] = 0;
		Random.InitState(1);
		WaitUntil(() => GameObject.Find("Alien(Clone)"));
		GameControl.tutorialLevel = 4;
		GameControl.podUsed[2] = 1;
		Alien alien = GameObject.Find("Alien(Clone)").GetComponent<Alien>();
		WaitUntil(() => alien.state != 0);
		Assert.Equal(GameControl.podHeight, alien.transform.position.y);
		WaitUntil(() => !worker);
		Assert.Equal((2, 0), (GameControl.livesLeft, GameControl.podUsed[2]));
		GameControl.chain = 1;
		Tap(alien.gameObject);
		Assert.Equal(200, GameControl.score);
		Assert.False(alien);
	}

	[Fact]
	public void UfoFizzlesOnShieldsAbductsAndIsHitWithShieldsDown() {
		Human worker = ReadyWorkerAsTheUfoComes();
		// Even a refused shot at the shields sets full cooling.
		GameControl.cooling = 0.5f;
		Tap(ufo);
		Assert.Equal((1, 0), (GameControl.chain, GameControl.score));
		Assert.True(GameControl.cooling > 1.9f);
		// Seed 1 rolls no shot, and the pod is in use, so the UFO abducts.
		Random.InitState(1);
		WaitUntil(() => worker.state == 6 && worker.transform.position.y > 0f);
		Assert.True(UFO.abductDelay);
		Tap(ufo);
		Assert.Equal((2, 400), (GameControl.chain, GameControl.score));
		Assert.Equal(0, worker.state);
		Assert.False(UFO.abductDelay);
	}

	[Fact]
	public void UfoShotDamagesThePodAndKillsItsWorker() {
		Human worker = ReadyWorkerAsTheUfoComes();
		// Seed 14 rolls the shot.
		Random.InitState(14);
		WaitUntil(() => !worker);
		Assert.Equal((1, 0, 2), (GameControl.podDamaged[2], GameControl.podUsed[2], GameControl.livesLeft));
		Wait(Step);
		Assert.True(Game.podLight[2].damaged.activeSelf);
	}
}
