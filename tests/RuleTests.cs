/*
 * Checks game rules in the Main scene: scoring for a tap across the chute band, the drop interval
 * at its floor, a damaged pod sending its worker off, and the pod layout for four pods. The tests
 * set static game fields directly between frames.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : SceneTest {
	[Fact]
	public void ChuteBandRunsFromSafePlusHalfDownToMinusSafeLessHalf() {
		Load("Main");
		Human worker = NextDrop();
		// Early and late pay 50 x chain, inside the band (bounds included) 200 x chain.
		foreach (var (y, points) in new[] { (Data.safe + 0.6f, 100), (Data.safe + 0.5f, 400), (-(Data.safe - 0.5f), 400), (-(Data.safe - 0.4f), 100) }) {
			// Resetting the state before each tap lets the same worker be scored again at each
			// height.
			worker.state = 0;
			worker.transform.position = new Vector3(worker.transform.position.x, y, 0.1f);
			(GameControl.cooling, GameControl.chain, GameControl.score) = (0f, 1, 0);
			Engine.Tap(worker.gameObject);
			Assert.Equal(points, GameControl.score);
		}
	}

	[Fact]
	public void DropsComeEveryFiveSecondsOnceTheIntervalReachesItsFloor() {
		Load("Main");
		GameControl.livesLeft = 100;
		Wait(130f);
		// Marking all five pods free before each drop lets the next one come, so the measured gap
		// is the interval alone.
		GameControl.podUsed = new int[5];
		NextDrop();
		float first = Time.time;
		GameControl.podUsed = new int[5];
		NextDrop();
		Assert.InRange(Time.time - first, 4.95f, 5.05f);
	}

	[Fact]
	public void ADamagedPodSendsItsWorkerOff() {
		Load("Main");
		Human worker = NextDrop();
		WaitUntil(() => worker.state == 3);
		GameControl.podDamaged[worker.thisPod] = 1;
		Wait(2 * Step);
		Assert.Equal(5, worker.state);
		Assert.True(Game.podLight[worker.thisPod].damaged.activeSelf);
	}

	[Fact]
	public void FourPodsHideTheCentreOneAndCloseUp() {
		// Set before loading, so the scene is laid out with four pods.
		Data.pods = 4;
		Load("Main");
		Assert.Equal(new[] { true, true, false, true, true }, System.Array.ConvertAll(Game.pods, p => p.activeSelf));
		Assert.Equal(-0.66f, Game.pods[1].transform.position.x, 0.001f);
		Assert.Equal(0.66f, Game.pods[3].transform.position.x, 0.001f);
	}
}
