/*
 * Checks touch behaviour on loaded pages: swipes made through Program.Drag in screen pixels, the
 * contents page opened by Colour, and the hints lit by Eye. Each test opens the scene at a page,
 * acts, and reads LevelLoader.CurrentLevelID or the scene objects once the turn or fade has had
 * time to finish.
 */
using UnityEngine;
using Xunit;

/// <summary>What a reader does on a page of the start's layout: swipes, the contents, hints.</summary>
public class PageTest : Book
{
	[Fact]
	public void SwipeOverEmptySpaceTurnsThePageAndATapLeavesAFadingSparkle()
	{
		Open(2);
		// A 200-pixel swipe from right to left turns forward; the opposite swipe turns back.
		Program.Drag(new Vector2(700, 400), new Vector2(500, 400));
		Run(1.2f);
		Assert.Equal(3, LevelLoader.CurrentLevelID);
		Program.Drag(new Vector2(500, 400), new Vector2(700, 400));
		Run(1.2f);
		Assert.Equal(2, LevelLoader.CurrentLevelID);
		Tap(new Vector2(300, 200));
		// The sparkle appears 3 units in front of the camera under the tap point and is hidden
		// again after 1.1 seconds.
		Vector3 at = Camera.main.ScreenToWorldPoint(new Vector3(300, 200, 3));
		Assert.Equal(at, GameObject.Find("OtherParts(Clone)").transform.position);
		Run(1.1f);
		Assert.False(Shown("OtherParts(Clone)"));
	}

	[Fact]
	public void SwipeNeedsEmptySpaceUnderThePressAndTheButtonShown()
	{
		LevelLoader loader = Open();
		Program.Drag(new Vector2(700, 700), new Vector2(500, 700));
		Run(1.2f);
		// On the start page a swipe does not turn the page.
		Assert.Equal(0, LevelLoader.CurrentLevelID);
		loader.Load(38);
		loader.GUIController.GetComponent<GUI_MainMenu>().checkButtons();
		Player.Frame(Frame);
		Vector2 chapter = MainScene.ScreenPoint(GameObject.Find("chapter 1"));
		// On page 38 a swipe that starts on a chapter does not turn, while one over empty space
		// does.
		Program.Drag(chapter, chapter - new Vector2(200, 0));
		Run(1.2f);
		Assert.Equal(38, LevelLoader.CurrentLevelID);
		Program.Drag(new Vector2(700, 700), new Vector2(500, 700));
		Run(1.2f);
		Assert.Equal(39, LevelLoader.CurrentLevelID);
	}

	[Fact]
	public void ColourButtonOpensTheContentsWhereOneChoiceFadesTheFrameThenLoadsThatChapter()
	{
		Open(5);
		Tap("Colour");
		Player.Frame(Frame);
		// Colour loads page 38 but keeps 5 in ContentControl.currentLevel, and frameLast marks
		// chapter 5.
		Assert.Equal(38, LevelLoader.CurrentLevelID);
		Assert.Equal(5, ContentControl.currentLevel);
		Assert.Equal(GameObject.Find("chapter 5").transform.position.x, GameObject.Find("frameLast").transform.position.x);
		Tap("chapter 2");
		Tap("chapter 10");
		GameObject frame = GameObject.Find("myFrame");
		Assert.Equal(GameObject.Find("chapter 2").transform.position.x, frame.transform.position.x);
		// Only the first choice counts: the frame moves to chapter 2 and is partly faded. A second
		// later chapter 2 is loaded.
		Assert.InRange(frame.GetComponent<Renderer>().material.color.a, 0.8f, 0.95f);
		Run(1);
		Assert.Equal(2, LevelLoader.CurrentLevelID);
		Assert.False(Shown("Colour"));
	}

	[Fact]
	public void EyeButtonLightsHintsForFiveSecondsAndAPlayOnceObjectDropsItsHintAtItsFirstTap()
	{
		Open(5);
		GameObject star = Box("star", 0, 0, 10);
		star.AddComponent<Renderer>();
		star.AddComponent<SignAnimator>();
		var tap = star.AddComponent<ClickAndPlayAnimation>();
		tap.PlayOnce = true;
		tap.anm = new Animation[0];
		star.AddComponent<_SignCarrier>();
		Player.Frame(Frame);
		ParticleEmitter sparkle = star.transform.GetComponentsInChildren<ParticleEmitter>()[0];
		// The sparkle is placed nearer the camera than the star and starts off.
		Assert.True(sparkle.transform.position.z < 10);
		Assert.False(sparkle.emit);
		Tap("Eye");
		Run(0.5f);
		// Half a second after Eye the sparkle emits and the star is visible. By 5.1 seconds the
		// sparkle is off and the star's alpha is back to 0.
		Assert.True(sparkle.emit);
		Assert.True(star.GetComponent<Renderer>().material.color.a > 0);
		Run(4.6f);
		Assert.False(SignController.draw);
		Assert.False(sparkle.emit);
		Assert.Equal(0, star.GetComponent<Renderer>().material.color.a);
		Tap("Eye");
		Tap(star);
		Player.Frame(Frame);
		// The PlayOnce object's first tap removes its _SignCarrier, and the sparkle stays off.
		Assert.Null(star.GetComponent<_SignCarrier>());
		Assert.False(sparkle.emit);
	}
}
