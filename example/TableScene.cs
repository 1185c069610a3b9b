// The start's scene: what Unity's scene file and inspector would hold, built in code (shared/SCENE.md).
// Art and sound are blank placeholders: named textures, materials and clips.
using System;
using UnityEngine;

/// <summary>
/// Builds every object of the scene in code and wires the game components to one another; the
/// static tables below are read only by Build and its helpers.
/// </summary>
public static class TableScene
{
	// Betting areas of one stake, in the order of their collider parent: name, x, z, width, depth.
	static readonly object[,] Areas = {
		{ "Pass Line", 0.25f, -1.05f, 5.3f, 0.6f }, { "Don't Pass Bar", -1.1f, -0.4f, 2.5f, 0.5f }, { "Don't Pass Bar001", 1.6f, -0.4f, 2.5f, 0.5f },
		{ "Come", 0.25f, 1.4f, 5.3f, 0.5f }, { "Don't Come BAr", -1.1f, 0.8f, 2.5f, 0.5f }, { "Filed 2 3 4 9 10 11 12", 0.25f, 0.2f, 5.3f, 0.5f },
		{ "Big6", 0.9f, 0.8f, 1.1f, 0.5f }, { "Big8", 2.25f, 0.8f, 1.2f, 0.5f },
		{ "5 to 1 Any Seven 5 to1", -3.75f, 2.7f, 2.2f, 0.5f }, { "8 to 1 any crap 8 to1", -3.75f, -0.4f, 2.2f, 0.5f },
		{ "30to1_L", -4.35f, 0.8f, 1f, 0.5f }, { "30to1_R", -3.15f, 0.2f, 1f, 0.5f }, { "15to1_L", -3.15f, 0.8f, 1f, 0.5f }, { "15to1_R", -4.35f, 0.2f, 1f, 0.5f },
		{ "8 to 1 _L", -4.35f, 2.05f, 1f, 0.5f }, { "8 to 1 _R", -3.15f, 1.4f, 1f, 0.5f }, { "10 t10 1_L", -3.15f, 2.05f, 1f, 0.5f }, { "10 t10 1_R", -4.35f, 1.4f, 1f, 0.5f },
	};
	/// <summary>
	/// The six place boxes, matched by index to Columns; each also gets a Blank area in a second
	/// row at z 2.7.
	/// </summary>
	static readonly string[] PlaceBoxes = { "4", "5", "Six", "8", "Nine", "10" };
	static readonly float[] Columns = { -1.958f, -1.075f, -0.192f, 0.692f, 1.575f, 2.458f };
	/// <summary>
	/// ChipNames and ChipValues are parallel, and each name also prefixes its four stake textures,
	/// such as Chip1_0 to Chip1_3.
	/// </summary>
	static readonly string[] ChipNames = { "Chip1", "Chip5", "Chip10", "Chip50", "Chip100" };
	static readonly int[] ChipValues = { 1, 5, 10, 50, 100 };
	/// <summary>
	/// One factor per stake: a chip's amount at stake s is its value times StakeFactor[s]. Build
	/// uses a fixed count of 4 stakes in several places, so this table must keep four entries.
	/// </summary>
	static readonly int[] StakeFactor = { 1, 10, 100, 1000 };

	/// <summary>Empties the engine's scene and builds the game's scene in it.</summary>
	public static void Build()
	{
		Engine.Reset();
		// A single hover material and a single bet material, shared by all 120 betting areas of
		// the four stakes.
		Material hover = new Material { name = "AreaHover" }, bet = new Material { name = "AreaBet" };
		GameObject balloon = Prefab("BalloonImage");
		Gui<GUITexture>(balloon).pixelInset = new Rect(-20, -20, 40, 40);
		ScoreObj score = balloon.AddComponent<ScoreObj>();
		score._EndPos = new Vector3(0.1f, 0.9f, 0);
		score._EndScale = new Vector2(1.5f, 1.5f);
		GameObject balloonText = Prefab("BalloonText");
		GUIText balloonLabel = Gui<GUIText>(balloonText);
		balloonText.AddComponent<BaloonText>();
		GameObject oddBg = Prefab("OddBetBg");
		oddBg.AddComponent<Renderer>();
		oddBg.transform.localScale = new Vector3(0.5f, 0.01f, 0.3f);
		GUIText oddText = Gui<GUIText>(Prefab("OddBetText"));
		GameObject backdrop = Prefab("Bg");
		backdrop.AddComponent<Renderer>();
		backdrop.transform.position = new Vector3(0, 1, 0);
		backdrop.transform.localScale = new Vector3(10.24f, 0.01f, 7.68f);

		GameObject cam = Piece("Main Camera", new Vector3(0, 16, 0), Vector3.one, null);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		CameraView view = cam.AddComponent<CameraView>();
		cam.AddComponent<AchievementsHandler>()._fundsMilestones = new int[] { 1000, 5000, 10000, 50000, 100000, 1000000 };
		cam.AddComponent<AudioSource>();
		cam.AddComponent<ChartBoostAds>();

		GameObject plane = Piece("Plane", new Vector3(0, -0.005f, 0), new Vector3(10.24f, 0.01f, 7.68f), "Table0");
		plane.AddComponent<Collider>();
		GameObject point = Piece("PointObject", new Vector3(-3.84f, 0.03f, 3.3f), new Vector3(0.5f, 0.01f, 0.5f), "PointOff");
		GameObject[] dice = { Piece("Dice1", new Vector3(4.7f, 0.25f, 1f), Vector3.one * 0.5f, "Die"), Piece("Dice2", new Vector3(4.7f, 0.25f, -0.8f), Vector3.one * 0.5f, "Die") };
		foreach (GameObject die in dice)
		{
			die.AddComponent<Collider>();
			die.AddComponent<Rigidbody>();
			die.AddComponent<Dice>();
		}
		// Room for the plane, the point marker, two dice, five chips and 30 areas per stake: 4 + 5
		// + 4 × (18 + 12) = 129, filled in exactly that order before it goes to CameraView.
		GameObject[] pieces = new GameObject[4 + ChipNames.Length + 4 * (Areas.GetLength(0) + 12)];
		int n = 0;
		pieces[n++] = plane; pieces[n++] = point; pieces[n++] = dice[0]; pieces[n++] = dice[1];
		for (int i = 0; i < ChipNames.Length; i++)
		{
			// Rack chips lie in a row from x -2 to 2 along z -2.4 and start with their stake-0
			// texture.
			GameObject chip = Piece(ChipNames[i], new Vector3(i - 2, 0.03f, -2.4f), new Vector3(0.6f, 0.02f, 0.6f), ChipNames[i] + "_0");
			chip.tag = "Chip";
			chip.AddComponent<Collider>();
			Chip script = chip.AddComponent<Chip>();
			script._oddAmnt = new int[4];
			script._chipsTex = new Texture[4];
			for (int s = 0; s < 4; s++)
			{
				// For example, Chip50 at stake 2 holds 50 × 100 = 5000 and gets texture Chip50_2.
				script._oddAmnt[s] = ChipValues[i] * StakeFactor[s];
				script._chipsTex[s] = Tex(ChipNames[i] + "_" + s);
			}
			script._betingAmntDisplay = balloon;
			script._betingAmntDisplayText = balloonLabel;
			pieces[n++] = chip;
		}
		// One chip parent and one collider parent per stake; index s matches StakeFactor[s].
		GameObject[] chipParents = new GameObject[4], colliderParents = new GameObject[4];
		for (int s = 0; s < 4; s++)
		{
			chipParents[s] = new GameObject("ChipParent" + s);
			colliderParents[s] = new GameObject("Colliders" + s);
			// Indices 0 to 17 are the table areas from Areas, 18 to 23 the place boxes and 24 to
			// 29 the Blank areas.
			for (int a = 0; a < Areas.GetLength(0) + 12; a++)
			{
				bool table = a < Areas.GetLength(0);
				// A place box and its Blank share a column: a = 20 gives box 2, so Six at
				// Columns[2] = -0.192, and a = 26 gives Blank3 in the same column. Table areas
				// ignore box.
				int box = table ? 0 : (a - Areas.GetLength(0)) % 6;
				string name = table ? (string)Areas[a, 0] : a < Areas.GetLength(0) + 6 ? PlaceBoxes[box] : "Blank" + (box + 1);
				Vector3 at = table ? new Vector3((float)Areas[a, 1], 0.01f, (float)Areas[a, 2]) : new Vector3(Columns[box], 0.01f, name.StartsWith("Blank") ? 2.7f : 2.05f);
				// Table areas take their width and depth from Areas; a place box is 0.8 by 0.6 at
				// z 2.05, and a Blank is 0.8 by 0.5 at z 2.7.
				Vector3 size = table ? new Vector3((float)Areas[a, 3], 1, (float)Areas[a, 4]) : new Vector3(0.8f, 1, name.StartsWith("Blank") ? 0.5f : 0.6f);
				GameObject area = Piece(name, at, size, null);
				area.transform.parent = colliderParents[s].transform;
				// The scene starts with no point on, as GamePlay.Update leaves it: Come and Don't Come take no chips, the boxes are hidden.
				area.tag = name == "Come" || name == "Don't Come BAr" ? "Untagged" : "Colliders";
				area.SetActive(table);
				area.renderer.enabled = false;
				area.AddComponent<Collider>().size = new Vector3(1, 0.02f, 1);
				// Index 0 is the hover material and index 1 the bet material, the same two
				// instances for every area.
				area.AddComponent<ColliderScript>()._HighLightMaterial = new Material[] { hover, bet };
				pieces[n++] = area;
			}
		}
		view._Bg = pieces;

		GameObject manager = new GameObject("GameManager");
		GamePlay gamePlay = manager.AddComponent<GamePlay>();
		gamePlay._PointGameObject = point;
		// Index 0 is the off texture and index 1 the on one; the point piece already shows a
		// PointOff texture, though a separate instance of it.
		gamePlay._PointGameObjectTexture = new Texture[] { Tex("PointOff"), Tex("PointOn") };
		// GamePlay and ChipSelection get the same colliderParents array, so both see the same
		// areas for each stake.
		gamePlay._CollidersParent = colliderParents;
		ChipSelection selection = manager.AddComponent<ChipSelection>();
		selection._chipParents = chipParents;
		selection._ParentColliders = colliderParents;
		selection._OddBetBg = oddBg;
		selection._OddBetText = oddText;
		selection._betingAmntDisplay = balloon;
		selection._betingAmntDisplayText = balloonLabel;
		SoundManager sound = manager.AddComponent<SoundManager>();
		// GetFields without flags lists only public fields; each AudioClip field gets a blank clip
		// named after the field, with its leading underscores removed.
		foreach (System.Reflection.FieldInfo clip in typeof(SoundManager).GetFields())
			if (clip.FieldType == typeof(AudioClip)) clip.SetValue(sound, new AudioClip { name = clip.Name.TrimStart('_') });
		manager.AddComponent<GuiHandler>();
		new GameObject("Sound").AddComponent<AudioSource>();
		new GameObject("SoundMainMenu").AddComponent<AudioSource>().clip = new AudioClip { name = "MenuMusic" };
		new GameObject("SoundGamePlay").AddComponent<AudioSource>().clip = new AudioClip { name = "TableMusic" };

		// The array order fixes each screen's index: 0 main menu, 1 table, 2 insufficient funds, 3
		// shop, 4 lose.
		new GameObject("ScreenManager").AddComponent<ScreenManager>()._screens = new GameObject[] {
			MainMenu(backdrop, balloon, balloonLabel), GamePlayScreen(balloon, balloonLabel), InsufficientFunds(), Shop(), Lose() };
	}

	static GameObject MainMenu(GameObject backdrop, GameObject balloon, GUIText balloonLabel)
	{
		GameObject root = Prefab("MainMenuScr");
		// Buttons keeps this order, so b[3] is ButtonBonusCollectNow, b[8] ButtonRemoveAdd and
		// b[12] ButtonFBClose; with 13 buttons the last one sits at (730 − 576) / 768 ≈ 0.20.
		GameObject[] b = Buttons(root, "ButtonSound", "ButtonLowStack", "ButtonHighStack", "ButtonBonusCollectNow", "ButtonBuyMore", "ButtonFB",
			"ButtonHelp", "ButtonPlay", "ButtonRemoveAdd", "ButtonScore", "SoundOn", "SoundOff", "ButtonFBClose");
		MainMenuScr menu = root.AddComponent<MainMenuScr>();
		menu._BonusButton = b[3];
		menu._RemoveAddButton = b[8];
		menu._FBCloseBtn = b[12];
		b[12].SetActive(false);
		menu._Funds = Label(root, "Funds", 0.1f, 0.9f);
		menu._TextTime = Label(root, "TextTime", 0.5f, 0.6f);
		menu._guiTextStack = Label(root, "Stack", 0.5f, 0.4f);
		menu._BonusImage = Image(root, "BonusImage", 0.5f, 0.65f);
		menu._FBPopUp = Image(root, "FBPopUp", 0.5f, 0.5f);
		menu._FBPopUp.SetActive(false);
		menu._stackImage = Image(root, "StackImage", 0.5f, 0.45f);
		menu._Bg = backdrop;
		// One table texture and one min and max pair per stake; each stake's values are ten times
		// the one before, as in StakeFactor.
		menu._BgTex = new Texture2D[] { Tex("Table0"), Tex("Table1"), Tex("Table2"), Tex("Table3") };
		menu._stackMinValueArr = new int[] { 50, 500, 5000, 50000 };
		menu._stackMaxValueArr = new int[] { 5000, 50000, 500000, 5000000 };
		menu._hours = 1;
		menu._betingAmntDisplay = balloon;
		menu._betingAmntDisplayText = balloonLabel;
		return root;
	}

	static GameObject GamePlayScreen(GameObject balloon, GUIText balloonLabel)
	{
		GameObject root = Prefab("GamePlayScr");
		Buttons(root, "ButtonRoll", "ButtonHome", "ButtonClear", "ButtonBuyMore");
		GamePlayScr table = root.AddComponent<GamePlayScr>();
		table._betAmount = Label(root, "BetAmount", 0.3f, 0.95f);
		table._Info = Label(root, "Info", 0.5f, 0.95f);
		table._DiceOutCome = Label(root, "DiceOutCome", 0.7f, 0.95f);
		table._Funds = Label(root, "Funds", 0.1f, 0.95f);
		table._winAmnt = Label(root, "WinAmount", 0.85f, 0.6f);
		table._betingAmntDisplay = balloon;
		table._betingAmntDisplayText = balloonLabel;
		return root;
	}

	static GameObject InsufficientFunds()
	{
		GameObject root = Prefab("InsufficientFundScr");
		Buttons(root, "ButtonBuyMore", "ButtonBack");
		Label(root, "Message", 0.5f, 0.6f).text = "Insufficient funds";
		root.AddComponent<InsufficientFundsScr>()._Bg = new GameObject[] { Image(root, "BgTable", 0.5f, 0.5f), Image(root, "BgMenu", 0.5f, 0.5f) };
		return root;
	}

	static GameObject Shop()
	{
		GameObject root = Prefab("ShopScr");
		GameObject[] b = Buttons(root, "ButtonBack", "ButtonPack1", "ButtonPack2", "ButtonPack3", "ButtonPack4");
		ShopScr shop = root.AddComponent<ShopScr>();
		// The pack buttons, ids and fund amounts are parallel arrays: pack i uses b[i + 1],
		// _packIds[i] and _packFunds[i].
		shop._packButtons = new GameObject[] { b[1], b[2], b[3], b[4] };
		shop._packIds = new string[] { "chips_1000", "chips_5000", "chips_25000", "chips_100000" };
		shop._packFunds = new int[] { 1000, 5000, 25000, 100000 };
		for (int i = 0; i < 4; i++) Label(root, "Pack" + (i + 1), 0.5f, 0.7f - i * 0.1f).text = shop._packFunds[i] + " chips";
		return root;
	}

	static GameObject Lose()
	{
		GameObject root = Prefab("LoseScr");
		Buttons(root, "ButtonOk");
		Label(root, "Message", 0.5f, 0.6f).text = "You lost this round";
		root.AddComponent<LoseScr>();
		return root;
	}

	/// <summary>
	/// The screens, the balloon and its text, the odd-bet pieces and the backdrop are all made here
	/// and handed to Engine.MakePrefab.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject g = new GameObject(name);
		Engine.MakePrefab(g);
		return g;
	}

	/// <summary>
	/// Each piece gets its own Material named after the object; a null texture leaves mainTexture
	/// empty, as for the camera and the areas.
	/// </summary>
	static GameObject Piece(string name, Vector3 position, Vector3 scale, string texture)
	{
		GameObject g = new GameObject(name);
		g.transform.position = position;
		g.transform.localScale = scale;
		g.AddComponent<Renderer>().material = new Material { name = name, mainTexture = texture == null ? null : Tex(texture) };
		return g;
	}

	static T Gui<T>(GameObject g) where T : Component, new()
	{
		g.transform.position = new Vector3(0.5f, 0.5f, 1);
		return g.AddComponent<T>();
	}

	// A screen's buttons, in order, in a column on the right, where no betting area or rack chip lies.
	static GameObject[] Buttons(GameObject screen, params string[] names)
	{
		GameObject[] buttons = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// Buttons sit at x 0.9, starting 730 pixels up a 768-pixel height and spaced 48 pixels
			// apart: i = 2 gives 634 / 768 ≈ 0.826.
			buttons[i] = Image(screen, names[i], 0.9f, (730f - i * 48) / 768);
			// GUIItem ignores taps until the screen's Init ties it to its manager.
			buttons[i].AddComponent<GUIItem>();
		}
		return buttons;
	}

	static GameObject Image(GameObject screen, string name, float x, float y)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = screen.transform;
		g.transform.position = new Vector3(x, y, 1);
		GUITexture image = g.AddComponent<GUITexture>();
		image.texture = Tex(name);
		// The 120 by 40 inset is centred on the position, so Program.Where taps the position
		// itself: at 1024 wide, x 0.9 gives 921.6.
		image.pixelInset = new Rect(-60, -20, 120, 40);
		return g;
	}

	static GUIText Label(GameObject screen, string name, float x, float y)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = screen.transform;
		g.transform.position = new Vector3(x, y, 2);
		return g.AddComponent<GUIText>();
	}

	/// <summary>
	/// Each call makes a new 1 by 1 texture, so two calls with one name give two distinct textures.
	/// </summary>
	static Texture2D Tex(string name) { return new Texture2D(1, 1) { name = name }; }
}
