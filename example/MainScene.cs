/*
 * Builds the book's scene in code. Build makes the cameras, the level loader with its page lister,
 * the bottom menu and the other-places controller, and wires their fields to each other and to the
 * buttons and page-turn meshes it creates. Each page then becomes a prefab registered with Player
 * under "Prefabs/mom_ID/mom_ID"; page 0 also holds the cover and the language menu, and page 38
 * holds the contents. Make, Tappable and Button build on one another: Make places the object and
 * can add a textured Renderer, Tappable adds scale and a Collider, and Button adds a ClickOnGUI.
 * ScreenPoint turns a world position into pixels for the camera that an object answers to.
 */
using System.Collections.Generic;
using Privibex;
using UnityEngine;

/// <summary>
/// The book's main scene, as the editor would lay it out, with the fewest objects that the scripts
/// look up or are handed. Art is a blank placeholder: a texture is only a name.
/// </summary>
public static class MainScene
{
	public const int Pages = 41;
	/// <summary>The page with no narration.</summary>
	public const int Silent = 3;

	public static void Build()
	{
		var main = Make("Main Camera", null, 0, 0, 0).AddComponent<Camera>();
		GameObject gui = Make("GUI Camera", null, 100, 0, 0);
		Camera guiCamera = gui.AddComponent<Camera>();
		guiCamera.orthographic = true;
		gui.AddComponent<GetGUICamera>();
		var pageTurnCamera = Make("PageTurn Camera", null, 0, 0, 0).AddComponent<Camera>();
		GameObject screenCamera = Make("Screen Camera", null, 0, 0, 0);
		screenCamera.AddComponent<Camera>();
		screenCamera.active = false;

		GameObject loaderObject = Make("LevelLoader", null, 0, 0, 0);
		var loader = loaderObject.AddComponent<LevelLoader>();
		var lister = loaderObject.AddComponent<PageLister>();
		loaderObject.AddComponent<AudioSource>();
		GameObject menuObject = Make("_GUI_BottomMenu", null, 0, 0, 0);
		var menu = menuObject.AddComponent<GUI_MainMenu>();
		GameObject places = Make("OtherPlacesController", null, 0, 0, 0);
		var other = places.AddComponent<OtherPlacesController>();

		loader.GUIController = menuObject;
		loader.PageLister = lister;
		loader.PageTurnCamera = pageTurnCamera;
		loader.CurrentPrefabList = new List<GameObject>();
		loader.OrthoCamPages = new[] { 38 };
		// Pages run from 0 to 40, so the loader's arrays get 41 slots. LevelIndexList maps each
		// index to itself, and Gravity holds 41 zero vectors.
		loader.Gravity = new Vector3[Pages];
		loader.LevelIndexList = new int[Pages];
		for (int i = 0; i < Pages; i++) loader.LevelIndexList[i] = i;
		loader.StartupLevelID = 0;

		GameObject buttons = Make("GUIButtons", null, 100, 0, 0);
		menu.LevelLoader = loader;
		// From left to right the buttons sit at x -6, -3, 0, 3 and 6: Prev (id 0), Colour (2),
		// Play and Stop (both 1, on the same spot), Eye (3) and Next (4). Only Prev, Colour and
		// Next go in the buttons array.
		menu.buttons = new[] { Button("Prev", buttons, 0, -6), Button("Colour", buttons, 2, -3), Button("Next", buttons, 4, 6) };
		menu.PlayButton = Button("Play", buttons, 1, 0);
		menu.StopButton = Button("Stop", buttons, 1, 0);
		menu.EyeButton = Button("Eye", buttons, 3, 3);

		lister.PageTurnRightGO = lister.PageTurnRightMaterial = PageTurnMesh("PageTurnRight");
		lister.PageTurnLeftGO = lister.PageTurnLeftMaterial = PageTurnMesh("PageTurnLeft");
		lister.anm = new[] { lister.PageTurnRightGO.GetComponent<Animation>(), lister.PageTurnLeftGO.GetComponent<Animation>() };
		lister.GUIButtons = buttons;
		lister.GUIController = menuObject;
		lister.SCam = screenCamera;
		lister.HasAudio = true;
		lister.PageTurnSound = Make("PageTurnSound", null, 0, 0, 0);
		Sound(lister.PageTurnSound, "page turn", 0.5f);
		lister.OPC = other;

		Make("BootScreen", null, 0, 0, 0).AddComponent<fadeOutBootScreen>().txt = Player.MakeTexture("splash");
		GameObject sparkle = Make("Sparkle", null, 0, 0, 0);
		sparkle.AddComponent<ParticleEmitter>();
		// Registering Sparkle turns it into a prefab that leaves the scene's object list, so it
		// serves only as the template that SignController gets as SignPerfab.
		Player.Register("Sparkle", sparkle);
		Make("SignController", null, 0, 0, 0).AddComponent<SignController>().SignPerfab = sparkle;

		GameObject parts = Make("OtherParts", null, 0, 0, 0, "spark");
		parts.AddComponent<ShutDownGameObject>().speed = 1;
		Player.Register("OtherParts", parts);
		other.OtherParts = parts;
		other.GMM = menu;

		for (int id = 0; id < Pages; id++) Page(id);
	}

	/// <summary>A page's prefab, "Prefabs/mom_ID/mom_ID": a blank background and the narration in three languages.</summary>
	static void Page(int id)
	{
		GameObject page = Make("mom_" + id, null, 0, 0, 0);
		// The page is registered before its children are made, and that works: setting a child's
		// parent to an object outside the scene makes the child part of that asset, so Background
		// and the rest follow the page out of the scene.
		Player.Register("Prefabs/mom_" + id + "/mom_" + id, page);
		Make("Background", page, 0, 0, 30, "page " + id).transform.localScale = new Vector3(20, 15, 1);
		if (id != Silent)
		{
			var text = page.AddComponent<TextSoundLoader>();
			text.SoundUA = Player.MakeAudioClip("page " + id + " ua", 5);
			text.SoundRU = Player.MakeAudioClip("page " + id + " ru", 5);
			text.SoundEN = Player.MakeAudioClip("page " + id + " en", 5);
		}
		if (id == 0) Cover(page);
		if (id == 38) Contents(page);
	}

	/// <summary>The cover and the language menu, in front of it.</summary>
	static void Cover(GameObject page)
	{
		Tappable("cover", page, 0, 0.5f, 12, 5, 3).AddComponent<CoverScript>();

		GameObject menuObject = Make("LanguageMenu", page, 0, 0, 0);
		var menu = menuObject.AddComponent<MenuController>();
		Sound(menuObject, "click", 0.2f);
		menu.ids = new[] { "ua", "ru", "en" };
		menu.SelectedTexture = Player.MakeTexture("language selected");
		menu.NormalTexture = Player.MakeTexture("language");
		menu.text = Make("Title", page, 0, 1.8f, 9, "title");
		var title = menu.text.AddComponent<InitForeignTexture>();
		title.TextureUA = Player.MakeTexture("title ua");
		title.TextureRU = Player.MakeTexture("title ru");
		title.TextureEN = Player.MakeTexture("title en");
		menu.textinfo = Make("TextInfo", page, 0, 1.2f, 9, "text info");
		menu.buttons = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// (i - 1) * 1.5 puts ua, ru and en at x -1.5, 0 and 1.5, and all three share the
			// "language" texture instead of using their own names.
			menu.buttons[i] = Tappable(menu.ids[i], page, (i - 1) * 1.5f, -1.8f, 9, 1, 0.6f, "language");
			var select = menu.buttons[i].AddComponent<SelectLanguage>();
			select.lang = menu.ids[i];
			select.mc = menuObject;
			select.IFT = title;
		}
	}

	/// <summary>The colouring page's contents: a few chapter buttons, the moving frame and the current chapter's mark.</summary>
	static void Contents(GameObject page)
	{
		// (i - 1.5) * 0.6 centres the four buttons at x -0.9, -0.3, 0.3 and 0.9. Each
		// ContentControl ID is the chapter number, not the index.
		int[] chapters = { 1, 2, 5, 10 };
		for (int i = 0; i < chapters.Length; i++)
			Tappable("chapter " + chapters[i], page, (i - 1.5f) * 0.6f, 0, 10, 0.5f, 0.5f).AddComponent<ContentControl>().ID = chapters[i];
		Make("myFrame", page, 0, 0, 10.5f, "frame");
		Make("frameLast", page, 0, 0, 10.5f, "frame last");
	}

	/// <summary>
	/// x, y and z are local, because the parent is set before the position and they become offsets
	/// from it. A Renderer is added only when a texture name is given.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y, float z, string texture = null)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		if (texture != null) g.AddComponent<Renderer>().material.mainTexture = Player.MakeTexture(texture);
		return g;
	}

	static GameObject Tappable(string name, GameObject parent, float x, float y, float z, float width, float height, string texture = null)
	{
		GameObject g = Make(name, parent, x, y, z, texture ?? name);
		g.transform.localScale = new Vector3(width, height, 0.1f);
		g.AddComponent<Collider>();
		return g;
	}

	/// <summary>A GUI button, at the bottom of the GUI camera's view.</summary>
	static GameObject Button(string name, GameObject parent, int id, float x)
	{
		// Every button is 2 by 1 at y -4 and z 10 under GUIButtons, so its world x is shifted by
		// GUIButtons' 100, the same x as the GUI camera.
		GameObject g = Tappable(name, parent, x, -4, 10, 2, 1);
		var click = g.AddComponent<ClickOnGUI>();
		click.buttonID = id;
		click.isGUI = true;
		return g;
	}

	static GameObject PageTurnMesh(string name)
	{
		GameObject g = Make(name, null, 0, 0, 5);
		g.AddComponent<SkinnedMeshRenderer>();
		g.AddComponent<Animation>().clip = Player.MakeAnimationClip("page turn", 1);
		return g;
	}

	static AudioSource Sound(GameObject g, string clip, float length)
	{
		var source = g.AddComponent<AudioSource>();
		source.clip = Player.MakeAudioClip(clip, length);
		return source;
	}

	/// <summary>Where the camera that the object answers to shows it: the GUI camera for GUI buttons, else the main one.</summary>
	public static Vector2 ScreenPoint(GameObject g)
	{
		var click = g.GetComponent<ClickEventMobile>();
		return ScreenPoint(click != null && click.isGUI ? GetGUICamera.GUICam : Camera.main, g.transform.position);
	}

	/// <summary>Where the camera shows the point.</summary>
	public static Vector2 ScreenPoint(Camera cam, Vector3 world)
	{
		Vector3 d = world - cam.transform.position;
		// half is half the view's height at the point's depth. It is orthographicSize for an
		// orthographic camera; otherwise it is tan(fieldOfView / 2) times d.z, and PI / 360 turns
		// the degrees into the half-angle in radians. A perspective result holds only when d.z >
		// 0.
		float half = cam.orthographic ? cam.orthographicSize : (float)System.Math.Tan(cam.fieldOfView * System.Math.PI / 360) * d.z;
		// d is measured along the world axes, so the camera is taken to face +z without rotation.
		// Example: orthographicSize 5, aspect 1.5, a 960 by 640 screen and d = (3, -2.5) give x =
		// (3 / 7.5 + 1) / 2 * 960 = 672 and y = (-2.5 / 5 + 1) / 2 * 640 = 160.
		return new Vector2((d.x / (half * cam.aspect) + 1) / 2 * Screen.width, (d.y / half + 1) / 2 * Screen.height);
	}
}
