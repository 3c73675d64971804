/*
 * These tests drive the whole main scene, either through MainScene.Build or through Open at a
 * page. They tap named objects, load pages straight from the LevelLoader, and read static state
 * such as CurrentLevelID, LanguageString and the lock flags. Buttons turns the visible menu
 * buttons into one string, so a single Equal checks which buttons a page offers. A page turn takes
 * about a second, so taps that change the page are followed by Run(1.2f) before the result is
 * read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What a reader does in the main scene, on the start's layout: boot, first page, language, cover, page turn, narration.</summary>
public class BookTest : Book
{
	static string Buttons()
	{
		// The order is fixed and hidden buttons are dropped, so "" means no button is shown.
		return string.Join(" ", new[] { "Prev", "Colour", "Next", "Play", "Stop", "Eye" }.Where(Shown));
	}

	static string Texture(string name)
	{
		// Reads the name of the texture on the object's material, which tells which image the
		// language menu is showing.
		return GameObject.Find(name).GetComponent<Renderer>().material.mainTexture.name;
	}

	[Fact]
	public void SplashHoldsEveryTapForAboutEightSeconds()
	{
		MainScene.Build();
		Run(1);
		Assert.Equal("splash", Player.Drawn[0].texture.name);
		// During the splash every ClickAndPlayAnimation is locked, and a tap on "en" leaves the
		// language at "ru".
		Assert.True(ClickAndPlayAnimation.isLockedAll);
		Tap("en");
		Assert.Equal("ru", LevelLoader.LanguageString);
		// The boot screen is still shown at 7.4 seconds and gone at 8.1, after which taps work
		// again.
		Run(6.4f);
		Assert.True(Shown("BootScreen"));
		Run(0.7f);
		Assert.False(Shown("BootScreen"));
		Assert.False(ClickAndPlayAnimation.isLockedAll);
		Tap("en");
		Assert.Equal("en", LevelLoader.LanguageString);
	}

	[Fact]
	public void StartLoadsTheStartPageUnderAPerspectiveCameraWithNoButtons()
	{
		// Gravity is zeroed first, so reading -9.81 afterwards shows that opening the start page
		// set it.
		Physics.gravity = Vector3.zero;
		LevelLoader loader = Open();
		Assert.Equal("mom_0(Clone)", loader.CurrentPrefabList.Single().name);
		Assert.False(Camera.main.orthographic);
		Assert.Equal(30, Camera.main.fieldOfView);
		Assert.Equal(-9.81f, Physics.gravity.y);
		Assert.Equal("", Buttons());
	}

	[Fact]
	public void EachPageShowsTheButtonsThatSuitIt()
	{
		LevelLoader loader = Open(1);
		Assert.Equal("Prev Next", Buttons());
		var menu = loader.GUIController.GetComponent<GUI_MainMenu>();
		foreach ((int page, string shown) in new[] { (2, "Prev Next Play"), (MainScene.Silent, "Prev Colour Next Eye"),
			(32, "Prev Colour Next Play"), (33, "Prev Colour Play"), (5, "Prev Colour Next Play Eye") })
		{
			loader.Load(page);
			// After Load, checkButtons is called before the buttons are read.
			menu.checkButtons();
			Assert.Equal(shown, Buttons());
		}
	}

	[Fact]
	public void PageFallsBackToItsLanguageVariantAndTakesItsCameraAndGravity()
	{
		LevelLoader loader = Open();
		// Index 40 holds page 41, so this maps the page to its prefab and gives it gravity -1.
		// Only an English prefab is registered for it.
		loader.LevelIndexList[40] = 41;
		loader.Gravity[40] = new Vector3(0, -1, 0);
		Player.Register("Prefabs/mom_41/mom_41_en", new GameObject("english only"));
		LevelLoader.LanguageString = "en";
		loader.Load(41);
		Assert.Equal("english only(Clone)", loader.CurrentPrefabList.Single().name);
		Assert.Equal(-1, Physics.gravity.y);
		loader.Load(38);
		// Page 38 makes both the main camera and the page-turn camera orthographic.
		Assert.True(Camera.main.orthographic);
		Assert.True(loader.PageTurnCamera.orthographic);
		LevelLoader.LanguageString = "ru";
		loader.Load(41);
		// Without a Russian prefab the page loads nothing.
		Assert.Empty(loader.CurrentPrefabList);
	}

	[Fact]
	public void ChosenLanguageIsShownHeardAndRememberedAtTheNextLaunch()
	{
		Open();
		Assert.False(Shown("Title"));
		Tap("en");
		Assert.Equal("title en", Texture("Title"));
		Assert.Equal("language selected", Texture("en"));
		Assert.True(GameObject.Find("LanguageMenu").GetComponent<AudioSource>().isPlaying);
		Tap("ua");
		Assert.Equal("title ua", Texture("Title"));
		Assert.Equal("language", Texture("en"));
		Assert.Equal("language selected", Texture("ua"));
		Relaunch();
		// After a relaunch the stored "ua" choice comes back with its title, and the menu is
		// locked.
		Open();
		Assert.Equal("ua", LevelLoader.LanguageString);
		Assert.Equal("title ua", Texture("Title"));
		Assert.True(MenuController.isLocked);
	}

	[Fact]
	public void CoverOpensTheFirstPageOnlyOnceALanguageIsChosen()
	{
		Open();
		Tap("cover");
		Run(1.2f);
		// Without a chosen language the cover tap leaves the book on page 0.
		Assert.Equal(0, LevelLoader.CurrentLevelID);
		Tap("en");
		Tap("cover");
		Run(1.2f);
		Assert.Equal(1, LevelLoader.CurrentLevelID);
		Assert.False(Shown("cover"));
	}

	/// <summary>The main scene with a cover over it, its one-second intro and two tappable characters.</summary>
	static GameObject IntroCover(out Animation anm, out GameObject crock, out GameObject zay)
	{
		Open();
		GameObject cover = Box("intro cover", 0, 0.5f, 11);
		cover.AddComponent<CoverClickScript>();
		anm = Animated(cover, "intro", 1);
		crock = Box("crock", 2, 0);
		zay = Box("zay", -2, 0);
		// Empty anm arrays give each character a ClickAndPlayAnimation whose enabled flag the
		// intro scripts switch.
		crock.AddComponent<ClickAndPlayAnimation>().anm = new Animation[0];
		zay.AddComponent<ClickAndPlayAnimation>().anm = new Animation[0];
		return cover;
	}

	[Fact]
	public void IntroKeepsTheCoverAndItsCharactersUntappableUntilItsAnimationIsOver()
	{
		GameObject cover = IntroCover(out Animation anm, out GameObject crock, out GameObject zay);
		var intro = cover.AddComponent<AnimateCoverAutomaticaly>();
		intro.anm = anm;
		intro.Crock = crock;
		intro.Zay = zay;
		Run(2.5f);
		Tap(cover);
		// Even after 2.5 seconds the intro keeps the characters disabled, and the cover tap does
		// not open page 1.
		Assert.False(intro.Crock.GetComponent<ClickAndPlayAnimation>().enabled);
		Run(1.2f);
		Assert.Equal(0, LevelLoader.CurrentLevelID);
		Assert.True(intro.Zay.GetComponent<ClickAndPlayAnimation>().enabled);
		// Once the characters are enabled again, a cover tap opens page 1.
		Tap(cover);
		Run(1.2f);
		Assert.Equal(1, LevelLoader.CurrentLevelID);
	}

	[Fact]
	public void TappedIntroKeepsTheCoverAndItsCharactersUntappableForItsAnimationsLength()
	{
		GameObject cover = IntroCover(out Animation anm, out GameObject crock, out GameObject zay);
		var intro = cover.AddComponent<NG_Cover>();
		intro.anm = anm;
		intro.Crock = crock;
		intro.Zay = zay;
		Run(3);
		// Before any tap the characters are disabled. A cover tap keeps them disabled for about
		// the one-second intro, and they are enabled again by 1.1 seconds.
		Assert.False(intro.Zay.GetComponent<ClickAndPlayAnimation>().enabled);
		Tap(cover);
		Run(0.5f);
		Assert.Equal(0, LevelLoader.CurrentLevelID);
		Assert.False(intro.Crock.GetComponent<ClickAndPlayAnimation>().enabled);
		Run(0.6f);
		Assert.True(intro.Crock.GetComponent<ClickAndPlayAnimation>().enabled);
		Tap(cover);
		Run(1.2f);
		Assert.Equal(1, LevelLoader.CurrentLevelID);
	}

	[Fact]
	public void NextLocksTheMenuWhileThePageTurnsThenShowsTheButtons()
	{
		Open(1);
		Tap("Next");
		// One tenth of a second in, the menu is locked, no buttons show, the right page-turn
		// plays, and the level ID has already moved to 2.
		Run(0.1f);
		Assert.True(GUI_MainMenu.Locked);
		Assert.Equal("", Buttons());
		Assert.True(GameObject.Find("PageTurnRight").GetComponent<Animation>().isPlaying);
		Assert.Equal(2, LevelLoader.CurrentLevelID);
		Run(0.4f);
		// The page-turn sound starts around half a second in; by 1.1 seconds the menu is unlocked
		// and the turn is hidden.
		Assert.True(GameObject.Find("PageTurnSound").GetComponent<AudioSource>().isPlaying);
		Run(0.6f);
		Assert.False(GUI_MainMenu.Locked);
		Assert.False(GameObject.Find("PageTurnRight").GetComponent<Renderer>().enabled);
		Assert.Equal("Prev Next Play", Buttons());
		Tap("Prev");
		Run(1.2f);
		Assert.Equal(1, LevelLoader.CurrentLevelID);
	}

	[Fact]
	public void TurningStopsAtTheFirstAndTheLastPage()
	{
		LevelLoader loader = Open(33);
		// On page 33, NextPage leaves the same page loaded.
		loader.NextPage();
		Run(1.2f);
		Assert.Equal("mom_33(Clone)", loader.CurrentPrefabList.Single().name);
		loader.Load(0);
		loader.PrevPage();
		Run(1.2f);
		// Load(-1) brings back the start page, so out-of-range indices end on page 0.
		loader.Load(-1);
		Assert.Equal("mom_0(Clone)", loader.CurrentPrefabList.Single().name);
	}

	[Fact]
	public void SoundButtonPlaysAndStopsThePagesNarrationInTheReadersLanguage()
	{
		Open();
		Tap("en");
		Tap("cover");
		Run(1.2f);
		Tap("Next");
		Run(1.2f);
		AudioSource narration = GameObject.Find("LevelLoader").GetComponent<AudioSource>();
		Tap("Play");
		// Play picks this page's narration in the chosen language and swaps the Play button for
		// Stop.
		Assert.Equal("page 2 en", narration.clip.name);
		Assert.True(narration.isPlaying);
		Assert.Equal("Prev Next Stop", Buttons());
		Tap("Stop");
		Assert.False(narration.isPlaying);
		Assert.Equal("Prev Next Play", Buttons());
		Tap("Play");
		// When the narration ends on its own, Play is shown again.
		Run(5.1f);
		Assert.Equal("Prev Next Play", Buttons());
		Tap("Play");
		Assert.True(narration.isPlaying);
		Tap("Next");
		Run(1.2f);
		// Turning the page stops the narration.
		Assert.False(narration.isPlaying);
		Assert.Equal("Prev Colour Next Eye", Buttons());
	}
}
