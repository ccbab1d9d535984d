/*
 * Runs the intro, splash and message behaviours frame by frame, then checks the level requests
 * they record and the text the board shows.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	[Fact]
	public void IntroAsksForTheSplashLevelAfterItsFiveSecondWait()
	{
		Make("intro").AddComponent<WaitScript>();
		// The request must appear between frame 48 and frame 52.
		Frames(48);
		Assert.False(Application.isLoadingLevel);
		Frames(4);
		Assert.True(Application.isLoadingLevel);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SplashLoadsItsSceneWhenTimeRunsOutOrAtOnceWhenClicked()
	{
		splashscreen splash = Make("splash").AddComponent<splashscreen>();
		splash.time = 1;
		splash.mainMenuScene = "Training";
		Frames(2, 0.5f);
		Assert.False(Application.isLoadingLevel);
		Frames(1, 0.5f);
		Assert.Equal("Training", Application.loadedLevelName);

		Engine.Clear();
		splash = Make("splash").AddComponent<splashscreen>();
		splash.time = 100;
		splash.mainMenuScene = "Training";
		// One frame runs first so that the splash has started before the click.
		Frames(1);
		splash.gameObject.SendMessage("OnMouseDown");
		Assert.True(Application.isLoadingLevel);
	}

	[Fact]
	public void MessageShowsForItsTimeOutAndANewOneRestartsTheCountdown()
	{
		GameObject board = MessageBoard(1);
		Frames(1);
		Assert.Null(Shown(board));
		board.GetComponent<message>().sendMessage("first");
		Frames(1, 0.6f);
		Assert.Equal("first", Shown(board));
		board.GetComponent<message>().sendMessage("second");
		// 1.2 seconds after "first", the board still shows text, because "second" restarted the
		// one-second countdown. The next 0.6 makes 1.2 seconds since "second", so the board hides
		// and empties.
		Frames(1, 0.6f);
		Assert.Equal("second", Shown(board));
		Frames(1, 0.6f);
		Assert.Null(Shown(board));
		Assert.Equal("", board.GetComponentInChildren<TextMesh>().text);
	}
}
