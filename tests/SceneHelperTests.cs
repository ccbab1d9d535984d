/*
 * Puts one helper behaviour in a bare scene per test, steps frames and compares positions,
 * rotations and flags with values worked out from the stub camera and vectors.
 */
using UnityEngine;
using Xunit;

public class SceneHelperTests : SceneTest
{
	[Fact]
	public void ZoneSinksOverItsTimerThenReturnsAndTurnsOff()
	{
		GameObject zone = Make("zone", position: new Vector3(1, 0, 1));
		zoneShrink shrink = zone.AddComponent<zoneShrink>();
		shrink.timer = 2;
		shrink.heightAboveTerrain = 2;
		// Four half-second frames use up the 2-second timer and sink the zone by its
		// heightAboveTerrain of 2. The fifth frame puts it back and switches it off.
		Frames(4, 0.5f);
		AssertNear(new Vector3(1, -2, 1), zone.transform.position);
		Assert.True(zone.activeSelf);
		Frames(1, 0.5f);
		AssertNear(new Vector3(1, 0, 1), zone.transform.position);
		Assert.False(zone.activeSelf);
	}

	[Fact]
	public void UISizePlacesThePanelsOnTheCornersAndTheMiddle()
	{
		UISize ui = Make("ui").AddComponent<UISize>();
		ui.backButton = Make("back", position: new Vector3(0, 0, 5));
		ui.buttonBackground = Make("buttons");
		ui.HUD = Make("hud");
		ui.messageScreen = Make("message", position: new Vector3(7, 7, 5));
		ui.renderCamera = Make("camera", position: new Vector3(0, 0, -10)).AddComponent<Camera>();
		ui.originalScreen = 800;
		Frames(1);
		// The back button sits 15 units in front of the camera at z -10, so it keeps depth 15:
		// screen point (0, 600) maps to world (-40, 30, 5).
		Vector3 upperLeft = ui.renderCamera.ScreenToWorldPoint(new Vector3(0, Screen.height, 15));
		AssertNear(upperLeft, ui.backButton.transform.position);
		AssertNear(ui.renderCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 10)), ui.buttonBackground.transform.position);
		AssertNear(ui.renderCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 10)), ui.HUD.transform.position);
		// The middle of the screen lies straight ahead of the camera, so the message screen loses
		// its (7, 7) offset and keeps z 5.
		AssertNear(new Vector3(0, 0, 5), ui.messageScreen.transform.position);
	}

	[Fact]
	public void AnimateToReachesItsTargetAndWhenLoopingFollowsTheTargetOnceItHasFinished()
	{
		GameObject mover = Make("mover"), target = Make("target", position: new Vector3(2, 0, 0)), end = Make("end", position: new Vector3(4, 0, 0));
		target.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
		AnimateTo follower = mover.AddComponent<AnimateTo>(), leader = target.AddComponent<AnimateTo>();
		follower.targetObject = target;
		follower.speed = 10;
		follower.loop = true;
		leader.targetObject = end;
		leader.speed = 10;
		Frames(1);
		// After one frame the follower has covered one unit and only begun turning toward the
		// target's +x facing.
		AssertNear(new Vector3(1, 0, 0), mover.transform.position);
		Assert.InRange(mover.transform.rotation.y, 0.001f, 0.1f);

		Frames(2);
		Assert.True(follower.finished);
		AssertNear(new Vector3(2, 0, 0), mover.transform.position);
		Assert.True(leader.finished);

		// Only after the follower finishes does looping send it on to the leader's end point at 4.
		Frames(2);
		AssertNear(new Vector3(4, 0, 0), mover.transform.position);
		Assert.True(leader.finished);
	}

	[Fact]
	public void AsteroidsDriftAndJumpBackPastTheirBounds()
	{
		GameObject first = Make("first", position: new Vector3(3, 7, 13930)), second = Make("second", position: new Vector3(3, 7, 4060));
		first.AddComponent<astriod_movemnt1>();
		second.AddComponent<astroid_movement2>();
		Frames(1);
		// One frame adds 50 to y and moves z by 50, forward for the first asteroid and back for
		// the second. The next frame carries both past their bounds.
		AssertNear(new Vector3(3, 57, 13980), first.transform.position);
		AssertNear(new Vector3(3, 57, 4010), second.transform.position);
		Frames(1);
		AssertNear(new Vector3(3, 0, 6000), first.transform.position);
		AssertNear(new Vector3(3, 7, 12000), second.transform.position);
	}

	[Fact]
	public void LookAtTurnsToFaceItsTarget()
	{
		GameObject looker = Make("looker", position: new Vector3(1, 1, 1));
		looker.AddComponent<LookAt>().objectToLookAt = Make("target", position: new Vector3(4, 5, 1));
		Frames(1);
		// The direction (3, 4, 0) has length 5, so forward must turn onto (0.6, 0.8, 0).
		AssertNear(new Vector3(0.6f, 0.8f, 0), looker.transform.rotation * Vector3.forward);
	}
}
