using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the three scenes in code, with the objects and inspector values that the scripts look
/// up. Art is a blank placeholder: a sprite is only a name, and where a script reads a sprite's
/// name, it is the name that script expects.
/// </summary>
public static class Scenes
{
	public const string Game = "Game";
	/// <summary>
	/// Rooms are numbered 0..64. Each room gets every RoomChildren name: 21 letters × 5 forms + 11
	/// digits + 3 = 119 children.
	/// </summary>
	private const int RoomCount = 65;

	// The children of every room: letters with their "X (1)".."X (4)" copies, digits, the coin.
	private static readonly string[] RoomChildren = Enumerable.Range('A', 'U' - 'A' + 1)
		.SelectMany(c => new[] { "", " (1)", " (2)", " (3)", " (4)" }.Select(s => (char)c + s))
		.Concat(Enumerable.Range(0, 11).Select(i => i.ToString()))
		.Concat(new[] { "Pos", "Pos2", "ZZCoin2" }).ToArray();

	/// <summary>
	/// The name is matched exactly and case-sensitively, so "game" is rejected.
	/// </summary>
	public static void Build(string name, AdfurikunMovieRewardUtility.ADF_MovieStatus adStatus)
	{
		if (name == Game) BuildGame(adStatus);
		else if (name == "Title") BuildTitle();
		else if (name == "Inter") BuildInter();
		else throw new ArgumentException("there is no scene " + name);
	}

	private static GameObject Obj(string name, GameObject parent = null, bool active = true, bool rect = false)
	{
		// Only callers that pass rect get a RectTransform. Pos reads it back with GetComponent, so
		// it must be created here.
		GameObject go = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		go.SetActive(active);
		return go;
	}

	private static GameObject[] Objs(string prefix, int count, GameObject parent, bool active = true)
	{
		// Children are named prefix plus index, for example "Slot0".."Slot7", which are the names
		// tests and Find use.
		return Enumerable.Range(0, count).Select(i => Obj(prefix + i, parent, active)).ToArray();
	}

	private static Image Img(string name, GameObject parent, string sprite, bool active = true)
	{
		Image image = Obj(name, parent, active).AddComponent<Image>();
		image.sprite = new Sprite(sprite);
		return image;
	}

	private static Image[] Dials(string prefix, int count, GameObject parent)
	{
		// Every dial starts on the sprite named "0".
		return Enumerable.Range(0, count).Select(i => Img(prefix + i, parent, "0")).ToArray();
	}

	private static Text Txt(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<Text>();
	}

	private static Sprite[] Sprites(string prefix, int count)
	{
		return Enumerable.Range(0, count).Select(i => new Sprite(prefix + i)).ToArray();
	}

	private static AudioSource Audio(GameObject go, string clip = null)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		if (clip != null) source.clip = new AudioClip(clip);
		return source;
	}

	private static void BuildGame(AdfurikunMovieRewardUtility.ADF_MovieStatus adStatus)
	{
		GameObject managers = Obj("Managers");
		GuiManager gui = managers.AddComponent<GuiManager>();
		ChangeRoom change = managers.AddComponent<ChangeRoom>();
		ItemBox box = managers.AddComponent<ItemBox>();
		SoundScript sound = managers.AddComponent<SoundScript>();
		PuzzleScript puzzle = managers.AddComponent<PuzzleScript>();
		TextController text = managers.AddComponent<TextController>();
		EndPanelScript end = managers.AddComponent<EndPanelScript>();
		HintScript hint = managers.AddComponent<HintScript>();
		UnityAds ads = managers.AddComponent<UnityAds>();
		AdfuriTest adfuri = managers.AddComponent<AdfuriTest>();

		GameObject camera = Obj("CanvasCamera");
		camera.transform.position = new Vector3(0f, 0f, -10f);
		GameObject canvas = Obj("Canvas");
		GameObject rooms = Obj("Rooms");
		GameObject uiRoot = Obj("UIRoot");
		GameObject effPos = Obj("EffPos");
		GameObject puzzleRoot = Obj("Puzzle", canvas);
		for (int r = 0; r < RoomCount; r++)
		{
			GameObject room = Obj(r.ToString(), rooms);
			// Every child gets an Image so that scripts can show, hide or swap it by name.
			foreach (string n in RoomChildren) Obj(n, room).AddComponent<Image>();
			GameObject coin = Obj("ZZCoin", room);
			coin.AddComponent<Animator>();
			Obj("KageQuad", coin);

			// Hotspots: room numbers move (a zoom into a higher room), minus numbers are flags.
			GameObject spots = Obj(r.ToString(), uiRoot);
			// Each room has 155 hotspots. Names -90..-1 (90 spots) are flags, so "-90" sets
			// NazoFlag90. Names 0..64 move to that room.
			for (int h = -90; h < RoomCount; h++)
			{
				Image spot = Img(h.ToString(), spots, "Waku");
				// In room 2, "14" is a zoom but "1" is not.
				if (h > r) spot.gameObject.tag = "Zoom";
			}
			Obj(r.ToString(), effPos);
			// The per-room children are named by room number. BuildPuzzles finds "44", "46", "47"
			// and "54" here, so it must run after this loop.
			Obj(r.ToString(), puzzleRoot);
		}

		GameObject panels = Obj("Panels");
		GameObject hud = Obj("HUD");
		GameObject itemBox = Obj("ItemBox");

		gui.RoomSpriteObj = rooms;
		gui.UIRootObj = uiRoot;
		gui.EffPosObj = effPos;
		gui.PuzzleObj = puzzleRoot;
		gui.CanvasObj = canvas;
		gui.FrontCanvasObj = Obj("FrontCanvas");
		gui.CanvasCamera = camera.AddComponent<Camera>();
		gui.LinkChangeRoom = change;
		gui.LinkItemBox = box;
		gui.LinkSoundScript = sound;
		gui.LinkPuzzleScript = puzzle;
		gui.LinkTextController = text;
		gui.LinkEndPanelScript = end;
		gui.LinkColorChange = managers.AddComponent<ColorChange>();
		gui.BGMAudioSource = Audio(managers, "bgm");
		gui.TextUiObj = Obj("TextUi", panels);
		gui.ItemBoxFulObj = Obj("ItemBoxFull", panels, false);
		gui.ItemBoxFullObjText = Txt("ItemBoxFullText", gui.ItemBoxFulObj);
		gui.OuitImageObj = Img("Quit", panels, "Quit", false).gameObject;
		gui.EndImageObj = Img("EndImage", panels, "EndImage", false).gameObject;
		gui.EndImageBGObj = Obj("EndImageBG", panels, false);
		// The ending test expects Rooms to be inactive once the ending has run.
		gui.EndFalsObjA = rooms;
		gui.EndFalsObjB = hud;
		gui.EndFalsObjC = itemBox;
		gui.TapText = Txt("TapText", hud);
		gui.TimeText = Txt("TimeText", hud);
		// A debug build: the play time shows and the debug panel (delete all) is on.
		gui.DebugObj = Obj("Debug", hud);
		gui.isDebug = true;

		change.LinkGuiManager = gui;
		change.LinkTextController = text;
		change.LinkItemBox = box;
		change.LinkSoundScript = sound;
		change.LinkHintScript = hint;
		change.CanvasCameraObj = camera;

		box.LinkSoundScript = sound;
		// There are eight slots. Each one holds a child named "ItemImage", which tests find to
		// read the shown sprite.
		box.ItemBoxObj = Objs("Slot", 8, itemBox);
		foreach (GameObject slot in box.ItemBoxObj) Img("ItemImage", slot, "Item0");
		// Sprites are "Item0".."Item22" and "Apple0".."Apple6". Tests compare these names.
		box.ItemSprite = Sprites("Item", 23);
		box.AppleItemSprite = Sprites("Apple", 7);

		sound.SEAudioSource = Audio(managers);
		// Clips are "se0".."se24". Tests look for printed lines such as "sound se4 1".
		sound.SoundClip = Enumerable.Range(0, 25).Select(i => new AudioClip("se" + i)).ToArray();
		sound.EffObj = Objs("Eff", 18, Obj("Effects"), false);

		text.LinkGuiManager = gui;
		text.MainText = Txt("Line", gui.TextUiObj);
		// One line per language. Language 1 shows the E array.
		text.StartTextJ = new[] { "（オープニング）" };
		text.StartTextE = new[] { "(Opening)" };
		text.EndTextJ = new[] { "（エンディング）" };
		text.EndTextE = new[] { "(Ending)" };

		end.LinkGuiManager = gui;
		end.EndPanelObj = Obj("EndPanel", panels, false);

		BuildPuzzles(puzzle, gui, box, change, sound, panels, puzzleRoot);

		hint.LinkUnityAds = ads;
		hint.LinkChangeRoom = change;
		hint.LinkGuiManager = gui;
		hint.HintText = Txt("HintText", hud);
		hint.HintPanel = Obj("Hint", panels, false);
		hint.HintPanelObj = Enumerable.Range(0, 3).Select(i => Img("Page" + i, hint.HintPanel, "Hint").gameObject).ToArray();
		hint.PageText = Txt("PageText", hint.HintPanel);
		hint.NextButton = Obj("Next", hint.HintPanel);
		hint.PreButton = Obj("Pre", hint.HintPanel);
		for (int i = 0; i < 16; i++)
		{
			// This sets the public fields Hint0..Hint15, each to "HintN-0" and "HintN-1". If a
			// field is renamed, GetField returns null and SetValue throws.
			typeof(HintScript).GetField("Hint" + i).SetValue(hint, Sprites("Hint" + i + "-", 2));
		}

		ads.LinkGuiManager = gui;
		ads.LinkHintScript = hint;
		ads.LinkAdfuriTest = adfuri;
		ads.NetChuuiObj = Obj("NetChuui", panels, false);
		ads.NetChui = Txt("NetChuiText", ads.NetChuuiObj);

		adfuri.LinkHintScript = hint;
		adfuri.LinkUnityAds = ads;
		adfuri.LinkGuiManager = gui;
		adfuri.DebugText = Txt("DebugText", gui.DebugObj);
		// The ad outcome comes from the command line or Host.AdStatus, so tests can choose
		// FINISHED or ABORTED.
		Obj("AdfurikunMovieRewardUtility").AddComponent<AdfurikunMovieRewardUtility>().status = adStatus;

		// Buttons with press feedback, a monster and an effect that follows its position.
		Obj("HintButton", hud).AddComponent<ButtonScript>();
		Obj("ModoruButton", hud).AddComponent<ButtonScript>();
		GameObject monster = Obj("Monster");
		monster.AddComponent<Animator>();
		monster.AddComponent<MonsterControll>();
		MovePosScript follow = Obj("Follower").AddComponent<MovePosScript>();
		follow.PosObj = effPos;
		follow.CanvasCameraObj = camera;
	}

	private static void BuildPuzzles(PuzzleScript puzzle, GuiManager gui, ItemBox box, ChangeRoom change, SoundScript sound, GameObject panels, GameObject puzzleRoot)
	{
		// Names "0".."9" are shared by every digit dial.
		Sprite[] digits = Sprites("", 10);
		puzzle.LinkGuiManager = gui;
		puzzle.LinkItemBox = box;
		puzzle.LinkChangeRoom = change;
		puzzle.LinkSoundScript = sound;
		puzzle.PuzzleObj = puzzleRoot;
		puzzle.PanelObj = Objs("Panel", 8, panels, false);

		// The dials sit in the rooms that show them.
		GameObject takarabako = puzzleRoot.transform.Find("44").gameObject;
		puzzle.TakarabakoDialImage = Dials("Dial", 3, takarabako);
		puzzle.TakarabakoDialButton = puzzle.TakarabakoDialImage.Select(i => i.gameObject.AddComponent<Button>()).ToArray();
		puzzle.TakarabakoDialSprite = digits;
		puzzle.HashiraDialObj = Obj("Hashira", puzzleRoot.transform.Find("46").gameObject, true, true);
		puzzle.HashiraDialImage = Dials("Dial", 4, puzzle.HashiraDialObj);
		puzzle.HashiraDialImage2 = Dials("Dial2-", 4, puzzle.HashiraDialObj);
		puzzle.HashiraDialButton = puzzle.HashiraDialImage.Select(i => i.gameObject.AddComponent<Button>()).ToArray();
		puzzle.HashiraDialSprite = digits;
		puzzle.KabeButtonObj = Dials("Kabe", 10, puzzleRoot.transform.Find("47").gameObject);
		foreach (Image i in puzzle.KabeButtonObj) i.gameObject.AddComponent<Button>();
		// Two states, named "0" and "1".
		puzzle.KabeButtonSprite = Sprites("", 2);
		puzzle.AppleButtonImage = Dials("Apple", 12, puzzleRoot.transform.Find("54").gameObject);
		foreach (Image i in puzzle.AppleButtonImage) i.gameObject.AddComponent<Button>();
		puzzle.AppleButtonSprite = Sprites("", 2);

		puzzle.JyurokuButtonObj = Obj("Jyuroku", panels, false);
		puzzle.BookKeyObj = Obj("BookKey", panels, false);
		puzzle.BookKeyDialImage = Dials("Dial", 3, puzzle.BookKeyObj);
		puzzle.BookKeyDialSprite = digits;
		puzzle.TKObj = Obj("TK", panels, false);
		puzzle.TKDialImage = Dials("Dial", 3, puzzle.TKObj);
		puzzle.TKlSprite = digits;
		puzzle.TokeiHintObj = Obj("TokeiHint", panels, false);

		puzzle.GachaRootObj = Obj("GachaRoot", panels, false);
		Obj("Gacha", puzzle.GachaRootObj).AddComponent<Animator>();
		puzzle.GachaCoinObj = Obj("GachaCoin", puzzle.GachaRootObj, false);
		puzzle.GachaCoinIreruObjA = Obj("CoinSlotA", puzzle.GachaRootObj);
		puzzle.GachaCoinIreruObjB = Obj("CoinSlotB", puzzle.GachaRootObj, false);
		puzzle.Window100 = new Texture("Window100");
		puzzle.Window50 = new Texture("Window50");
		puzzle.GachaMat = new Material();
		puzzle.GachaWindowMat = new Material();

		puzzle.GakuButton = new int[6];
		// PanelObj is assigned above, so panels 4 and 6 already exist to hold these slots.
		puzzle.GakuButtonObj = Objs("Slot", 6, puzzle.PanelObj[4], false);
		puzzle.Gaku2Button = new int[6];
		puzzle.Gaku2ButtonObj = Objs("Slot", 6, puzzle.PanelObj[6], false);

		puzzle.BoxMaruSprite = new[] { new Sprite("MaruB"), new Sprite("MaruR") };
		// All 12 cells start on "MaruB".
		puzzle.BoxMaruObj = Enumerable.Range(0, 12).Select(i => Img("Cell" + i, puzzle.PanelObj[7], "MaruB").gameObject).ToArray();
	}

	private static void BuildTitle()
	{
		GameObject managers = Obj("Managers");
		TitleScript title = managers.AddComponent<TitleScript>();
		title.SEAudioSource = Audio(managers);
		title.SoundClip = new[] { new AudioClip("se0") };

		HowToScript howTo = managers.AddComponent<HowToScript>();
		GameObject panels = Obj("Panels");
		GameObject root = Obj("HowTo", panels);
		howTo.LinkTitleScript = title;
		howTo.HowToRootObj = root;
		howTo.StartMenuObj = Obj("StartMenu", panels);
		Obj("StartButton", howTo.StartMenuObj).AddComponent<Button>();
		howTo.HowToText = new[] { Txt("Text0", root), Txt("Text1", root) };
		howTo.HowToTextJ = new[] { "（遊び方１）", "（遊び方２）" };
		howTo.HowToTextE = new[] { "(How to play 1)", "(How to play 2)" };
		howTo.PageText = Txt("PageText", root);
		howTo.LeftButtonObj = Obj("Left", root);
		howTo.RightButtonObj = Obj("Right", root);
		howTo.BGImageObj = Objs("BG", 2, root);
		howTo.YubiImageRoot = Obj("Yubi", root);
		howTo.YubiImage = Objs("Yubi", 2, howTo.YubiImageRoot);
		howTo.YubiImageRoot1 = Obj("Yubi1", root, true, true);
		howTo.YubiImage1 = Objs("Yubi", 2, howTo.YubiImageRoot1);
		howTo.KeyImageObj = Obj("Key", root, true, true);
		howTo.UseItemImageObj = Obj("UseItem", root);
		howTo.UseDoorObj = Obj("UseDoor", root);
		// YubiPos sit at x = 0, 100, 200 and 300. KeyPos sit at x = 0, -100 and -200.
		howTo.YubiPos = Enumerable.Range(0, 4).Select(i => Pos("YubiPos" + i, root, i * 100f)).ToArray();
		howTo.KeyPos = Enumerable.Range(0, 3).Select(i => Pos("KeyPos" + i, root, i * -100f)).ToArray();
	}

	private static RectTransform Pos(string name, GameObject parent, float x)
	{
		RectTransform t = Obj(name, parent, true, true).GetComponent<RectTransform>();
		t.anchoredPosition = new Vector2(x, 0f);
		return t;
	}

	private static void BuildInter()
	{
		Obj("Inter").AddComponent<InterScript>();
		Obj("AdfurikunMovieInterstitialUtility").AddComponent<AdfurikunMovieInterstitialUtility>();
	}
}
