/*
 * Tests each task component in turn. Each test builds the task's scene, touches cubes or zones
 * with the player, steps frames, and then checks the hand-off. A hand-off means the next task
 * object turns active and the task's own object turns inactive. The power tests set the power to
 * 1. They expect it to run out within 11 frames of 0.1 s and to put the player back at (0, 0.5,
 * 0). The miniGame tests share the MiniGame builder, which runs one frame before it returns.
 */
using UnityEngine;
using Xunit;

public class TaskTests : SceneTest
{
	[Fact]
	public void FirstTaskCollectsTwoCubesInTurnThenStartsTheNextTask()
	{
		GameObject player = Player(), board = MessageBoard(), next = Make("next", active: false), retry = Make("retry");
		retry.AddComponent<Renderer>();
		GameObject task = Make("task");
		AudioSource sound = task.AddComponent<AudioSource>();
		FirstTask first = task.AddComponent<FirstTask>();
		first.firstObject = Make("cube1", "Collectable");
		first.returnObject = Make("cube2", "Collectable", active: false);
		first.nextTask = next;
		first.message = board;
		first.retryButton = retry;
		first.secondaryCamera = Make("camera").AddComponent<Camera>();
		// One frame runs before the checks; by then the retry button must be hidden and the
		// secondary camera off.
		Frames(1);
		Assert.False(retry.renderer.enabled);
		Assert.False(first.secondaryCamera.enabled);

		Touch(player, first.firstObject);
		Frames(1);
		Assert.True(first.returnObject.activeSelf);
		Assert.Equal("Now find and collect\nthe other cube.", Shown(board));
		Assert.True(sound.isPlaying);
		// The flag is cleared here, so the next assertion can only pass if the second cube plays
		// the sound again.
		sound.isPlaying = false;
		Assert.False(next.activeSelf);

		Touch(player, first.returnObject);
		Frames(1);
		Assert.True(sound.isPlaying);
		Assert.True(first.complete);
		Assert.True(next.activeSelf);
		Assert.False(task.activeSelf);
	}

	[Fact]
	public void SecondTaskStartsTheNextOnlyOnceEveryCubeBeneathItIsCollected()
	{
		GameObject player = Player(), next = Make("next", active: false), task = Make("task"), board = MessageBoard();
		SecondTask second = task.AddComponent<SecondTask>();
		second.nextTask = next;
		second.message = board;
		// The cubes are children of the task object; collecting only some of them must not hand
		// off.
		GameObject cube1 = Make("cube1", "Collectable", task), cube2 = Make("cube2", "Collectable", task);
		Frames(1);
		Assert.Equal("Collect all the cubes", Shown(board));
		Touch(player, cube1);
		// Three frames after one of two cubes, the next task must still be inactive.
		Frames(3);
		Assert.False(next.activeSelf);
		Touch(player, cube2);
		Frames(2);
		Assert.True(next.activeSelf);
		Assert.False(task.activeSelf);
	}

	[Fact]
	public void SimplePowerTaskEndsWhenAllCubesAreCollectedAndRestoresThemWhenPowerRunsOut()
	{
		GameObject player = Player(), board = MessageBoard(), next = Make("next", active: false), task = Make("task");
		simplePowerTask simplePower = task.AddComponent<simplePowerTask>();
		simplePower.powerLevelText = Make("powerText", active: false);
		simplePower.initPowerLevel = 1;
		simplePower.player = player;
		simplePower.nextTask = next;
		simplePower.message = board;
		GameObject cube1 = Make("cube1", "Collectable", task), cube2 = Make("cube2", "Collectable", task);
		Frames(1);
		Assert.True(simplePower.powerLevelText.activeSelf);
		Touch(player, cube1);
		// The player is moved away, so the position check below proves a reset rather than a
		// player that never moved.
		player.transform.position = new Vector3(9, 9, 9);
		Frames(11);
		// Cube1 was collected before power ran out, and the reset must make it active again.
		Assert.True(cube1.activeSelf);
		AssertNear(new Vector3(0, 0.5f, 0), player.transform.position);
		Assert.Equal("Power ran out,\ntrying again.", Shown(board));
		Assert.False(next.activeSelf);

		// After the reset, both cubes must be collected again before the task hands off.
		Touch(player, cube1);
		Touch(player, cube2);
		Frames(2);
		Assert.True(next.activeSelf);
		Assert.False(task.activeSelf);
	}

	[Fact]
	public void ThirdTaskMinesDumpsAndHandsOverAtTheFinishTotal()
	{
		GameObject player = Player(), board = MessageBoard(), next = Make("next", active: false), task = Make("task");
		thirdTask third = task.AddComponent<thirdTask>();
		third.miningZone = Make("mining", "MiningZone", active: false);
		third.dumpingZone = Make("dumping", "DumpingZone");
		third.player = player;
		third.minimumBucketToCont = 1;
		third.minimumDumpToCont = 1;
		third.minimumDumpToFinish = 2;
		third.message = board;
		third.nextTask = next;
		third.bucketFill = Make("bucketFill", active: false);
		third.totalDumped = Make("totalDumped", active: false);
		Status status = player.GetComponent<Status>();
		MiningLogic mining = player.GetComponent<MiningLogic>();
		Frames(1);
		Assert.True(third.miningZone.activeSelf);
		Assert.False(third.dumpingZone.activeSelf);

		// Mining is switched on before entering the zone. Twelve frames (1.2 s) must fill the
		// bucket to at least minimumBucketToCont, 1, and that level unlocks the dumping zone.
		status.miningActive = true;
		Touch(player, third.miningZone);
		Frames(12);
		Assert.True(mining.getBucketLevel() >= 1);
		Assert.True(third.dumpingZone.activeSelf);
		Assert.True(third.totalDumped.activeSelf);

		// The player leaves the mining zone before entering the dumping zone.
		Touch(player, third.miningZone, "OnTriggerExit");
		status.dumpingActive = true;
		Touch(player, third.dumpingZone);
		Frames(1);
		Assert.Equal(0, mining.getBucketLevel());
		Assert.Equal("Mine and dump until 2", Shown(board));

		// Ten more frames in the mining zone must reach minimumDumpToFinish, 2. The task must then
		// clear the dump level and both flags, and turn both zones off.
		Touch(player, third.miningZone);
		Frames(10);
		Assert.True(next.activeSelf);
		Assert.False(task.activeSelf);
		Assert.Equal(0, mining.getDumpLevel());
		Assert.False(status.mineable || status.dumpable);
		Assert.False(third.miningZone.activeSelf || third.dumpingZone.activeSelf);
	}

	[Fact]
	public void MiningPowerTaskResetsWhenPowerRunsOutAndFinishesOnTheMinimumDump()
	{
		GameObject player = Player(), board = MessageBoard(), next = Make("next", active: false), task = Make("task");
		miningPowerTask miningPower = task.AddComponent<miningPowerTask>();
		miningPower.initPowerLevel = 1;
		miningPower.player = player;
		miningPower.minimumDumpToFinish = 2;
		miningPower.nextTask = next;
		miningPower.message = board;
		Status status = player.GetComponent<Status>();
		// No zone is touched in this test; all four flags are set directly, so mining and dumping
		// go on by themselves.
		status.miningActive = status.dumpingActive = status.mineable = status.dumpable = true;
		player.GetComponent<power>().isRunning = true;
		Frames(1);
		player.transform.position = new Vector3(9, 9, 9);
		Frames(11);
		Assert.Equal("Power ran out,\ntrying again.", Shown(board));
		AssertNear(new Vector3(0, 0.5f, 0), player.transform.position);
		// After the reset, power must be back above 0.7 and the dump level below 0.3.
		Assert.True(player.GetComponent<power>().powerLevel > 0.7f);
		Assert.True(player.GetComponent<MiningLogic>().getDumpLevel() < 0.3f);

		// Power 5 must last through 22 frames (2.2 s) while the dump total reaches
		// minimumDumpToFinish, 2.
		player.GetComponent<power>().powerLevel = 5;
		Frames(22);
		Assert.True(next.activeSelf);
		Assert.False(task.activeSelf);
	}

	/// <summary>
	/// The terrain bounds run from (0, 0, 0) to (10, 0, 10). The cube starts at (50, 0, 50),
	/// outside them, so a respawn is easy to see.
	/// </summary>
	private miniGame MiniGame(GameObject player)
	{
		GameObject board = MessageBoard();
		miniGame game = Make("miniGame").AddComponent<miniGame>();
		game.initPowerLevel = 5;
		game.player = player;
		game.message = board;
		game.terrainMeasureMin = Make("min");
		game.terrainMeasureMax = Make("max", position: new Vector3(10, 0, 10));
		game.zoneStayTime = 3;
		game.miningZone = Make("mining", "MiningZone");
		game.dumpingZone = Make("dumping", "DumpingZone");
		foreach (GameObject zone in new[] { game.miningZone, game.dumpingZone })
		{
			// Both zones get a shrink timer of 3, the same value as zoneStayTime.
			zone.AddComponent<zoneShrink>().timer = 3;
			zone.GetComponent<zoneShrink>().heightAboveTerrain = 1;
		}
		game.collectables = new[] { Make("cube", "Collectable", position: new Vector3(50, 0, 50)) };
		game.powerPerCollectable = 5;
		game.retryButton = Make("retry");
		game.retryButton.AddComponent<Renderer>();
		game.retryButton.AddComponent<RetryTask>().task = game.gameObject;
		game.ambient = Make("ambient");
		game.ambient.AddComponent<AudioListener>();
		game.secondaryCamera = Make("camera").AddComponent<Camera>();
		player.GetComponent<power>().isRunning = true;
		Frames(1);
		return game;
	}

	[Fact]
	public void MiniGameCreditsCubesRespawnsSunkZonesAndShowsTheScoreWhenPowerRunsOut()
	{
		GameObject player = Player();
		miniGame game = MiniGame(player);
		power power = player.GetComponent<power>();
		Assert.False(game.retryButton.renderer.enabled || game.secondaryCamera.enabled);

		GameObject cube = game.collectables[0];
		Touch(player, cube);
		Frames(1);
		// Power starts at 5 and powerPerCollectable adds 5, so after one frame it must be above 9.
		Assert.True(power.powerLevel > 9);
		Assert.True(cube.activeSelf);
		// The collected cube must come back inside the terrain bounds rather than stay hidden.
		Assert.InRange(cube.transform.position.x, 0, 9);
		Assert.InRange(cube.transform.position.z, 0, 9);

		// A sunk zone is faked here, inactive with its timer at 0. One frame later it must be
		// active again with its timer back at 3.
		game.miningZone.SetActive(false);
		game.miningZone.GetComponent<zoneShrink>().timer = 0;
		Frames(1);
		Assert.True(game.miningZone.activeSelf);
		Assert.Equal(3, game.miningZone.GetComponent<zoneShrink>().timer);

		Status status = player.GetComponent<Status>();
		status.miningActive = status.dumpingActive = status.mineable = status.dumpable = true;
		// With every flag set, 2.8 power must run out within 30 frames, and the expected final
		// score is 3.
		power.powerLevel = 2.8f;
		Frames(30);
		Assert.Equal("Your score: 3\n", Shown(game.message));
		Assert.True(game.retryButton.renderer.enabled);
		Assert.True(game.secondaryCamera.enabled);
		// When the game ends, the player is deactivated, the ambient listener and secondary camera
		// take over, and both zones are off.
		Assert.True(game.ambient.GetComponent<AudioListener>().enabled);
		Assert.False(player.activeSelf);
		Assert.False(game.miningZone.activeSelf || game.dumpingZone.activeSelf);
	}

	[Fact]
	public void RetryRestartsTheMiniGameOnlyWhileItIsShown()
	{
		GameObject player = Player();
		miniGame game = MiniGame(player);
		power power = player.GetComponent<power>();
		power.powerLevel = 1;
		// The game is still running, so a click on retry must leave the power unchanged at 1.
		game.retryButton.SendMessage("OnMouseDown");
		Assert.Equal(1, power.powerLevel);

		power.powerLevel = 0;
		Frames(1);
		Assert.False(player.activeSelf);
		// Once power 0 has ended the game, retry must restore the player, hide the button and show
		// the opening message. The zones must come back after the next frame.
		game.retryButton.SendMessage("OnMouseDown");
		Assert.True(player.activeSelf);
		Assert.False(game.retryButton.renderer.enabled);
		Assert.Equal("Mine and dump to score.\nCubes give power", Shown(game.message));
		Frames(1);
		Assert.True(game.miningZone.activeSelf && game.dumpingZone.activeSelf);
	}
}
