/*
 * Runs the game's scripts without a display. Start registers a builder for each level in
 * Engine.levels, seeds Random and loads one level. Main then reads input lines and passes each one
 * to Do. Do sets Input's keys, mouse, touches or tilt, steps Engine frames, releases the input and
 * answers with Status, a one-line read-out of the active ClearChecker, hitGame, stage and sound
 * state. The builders make every object with Make, Box, Cam and Cube and wire the scripts' fields
 * by hand. Templates such as the tetrominoes stay inactive, so no frame runs their scripts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The start: a console host doing the engine's part. It builds the levels in code (the prefabs, the objects
// and their wiring; art is a blank named texture) and runs frames from typed input lines.
public static class Program {
	/// <summary>
	/// Four cubes per shape, as x, y pairs around the block root; the row index becomes blockShape
	/// and picks the matching blockTypes entry. For example, T is (-1,0), (0,0), (1,0), (0,1).
	/// </summary>
	static readonly int[][] shapes = {
		new[] { -1, 0, 0, 0, 1, 0, 0, 1 },	// T
		new[] { -2, 0, -1, 0, 0, 0, 1, 0 },	// I
		new[] { 0, 0, 1, 0, 0, 1, 1, 1 },	// O
		new[] { -1, 0, 0, 0, 1, 0, 1, 1 },	// L
		new[] { -1, 0, 0, 0, 1, 0, -1, 1 },	// J
		new[] { -1, 0, 0, 0, 0, 1, 1, 1 },	// S
		new[] { -1, 1, 0, 1, 0, 0, 1, 0 } };	// Z
	/// <summary>
	/// Copied into each template's BlockControler.blockType by shape index.
	/// </summary>
	static readonly int[] blockTypes = { 1, 2, 3, 1, 1, 2, 2 };

	public static void Main(string[] args) {
		// The first argument names the level (Title by default) and the second seeds Random (0 by
		// default); a seed that is not a number makes int.Parse throw.
		Start(args.Length > 0 ? args[0] : "Title", args.Length > 1 ? int.Parse(args[1]) : 0);
		Console.WriteLine(Status());
		string line;
		while ((line = Console.ReadLine()) != null) Console.WriteLine(Do(line));
	}

	/// <summary>
	/// The list order is the level index that Application.loadedLevel holds, so Title is 0;
	/// clearing the list first keeps a second Start from adding duplicates.
	/// </summary>
	public static void Start(string level, int seed) {
		Engine.levels.Clear();
		Engine.levels.Add(new KeyValuePair<string, Action>("Title", Title));
		Engine.levels.Add(new KeyValuePair<string, Action>("Game", () => OnePlayer(false, false)));
		Engine.levels.Add(new KeyValuePair<string, Action>("Classic", () => OnePlayer(true, false)));
		Engine.levels.Add(new KeyValuePair<string, Action>("Gravity", () => OnePlayer(false, true)));
		Engine.levels.Add(new KeyValuePair<string, Action>("Vs", Vs));
		Engine.levels.Add(new KeyValuePair<string, Action>("Debug", DebugLevel));
		// Seeded before the load, so runs with the same seed and the same input lines draw the
		// same Random.Range values.
		UnityEngine.Random.seed = seed;
		Engine.Load(level);
	}

	// ---- input lines ----

	public static string Do(string line) {
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// The word at index i as a number, or 1 when it is missing, so a bare "wait" runs one
		// frame; a word that is not a number makes float.Parse throw.
		Func<int, float> n = i => w.Length > i ? float.Parse(w[i]) : 1;
		switch (w.Length > 0 ? w[0] : "") {
			case "": break;
			case "wait": Frames((int)n(1)); break;
			// The key is held for N frames and then released for one, so GetKeyDown is true only
			// in the first held frame; "key left 3" holds left for three frames and ends on a
			// fourth frame with no keys.
			case "key":
				Input.keys.Add(w[1]);
				Frames((int)n(2));
				Input.keys.Clear();
				Frames(1);
				break;
			case "click":
			case "rclick":
				int b = w[0] == "click" ? 0 : 1;
				// The position is set before the press, so Input.EndFrame stores it as
				// downPosition, which GUI.Button also checks for the left button.
				Input.mousePosition = new Vector3(n(1), n(2), 0);
				Input.mouse[b] = true;
				Frames(1);
				Input.mouse[b] = false;
				Frames(2);	// a button acts as the mouse goes up, its screen shows in the next frame
				break;
			// Press at X Y, move in N equal steps to X+DX, Y+DY with one frame each, then release;
			// "drag 100 200 50 0 5" visits x 110, 120, 130, 140 and 150.
			case "drag":
				Input.mousePosition = new Vector3(n(1), n(2), 0);
				Input.mouse[0] = true;
				Frames(1);
				for (int i = 1; i <= n(5); i++) {
					Input.mousePosition = new Vector3(n(1) + n(3) * i / n(5), n(2) + n(4) * i / n(5), 0);
					Frames(1);
				}
				Input.mouse[0] = false;
				Frames(1);
				break;
			case "tap":
				// One frame with the touch beginning and one with it ending at the same point;
				// Touch clears the touches after each.
				Touch(TouchPhase.Began, new Vector2(n(1), n(2)), Vector2.zero);
				Touch(TouchPhase.Ended, new Vector2(n(1), n(2)), Vector2.zero);
				break;
			case "swipe":
				// Each Moved frame advances by DX/N, DY/N and reports that step as deltaPosition;
				// "swipe 0 0 100 0 4" moves through x 25, 50, 75 and 100.
				Vector2 step = new Vector2(n(3) / n(5), n(4) / n(5)), p = new Vector2(n(1), n(2));
				Touch(TouchPhase.Began, p, Vector2.zero);
				for (int i = 0; i < n(5); i++) Touch(TouchPhase.Moved, p = p + step, step);
				Touch(TouchPhase.Ended, p, Vector2.zero);
				break;
			// Runs no frame; the acceleration stays until the next tilt line.
			case "tilt": Input.acceleration = new Vector3(n(1), n(2), n(3)); break;
			// GUI.drawn is emptied at the start of each frame's GUI pass, so this lists only the
			// last frame's draws.
			case "gui": return string.Join("\n", GUI.drawn) + "\n" + Status();
			case "blocks": return Blocks() + Status();
			// An unknown word runs no frame and answers with this list.
			default: return "lines: wait N | key NAME [N] | click X Y | rclick X Y | drag X Y DX DY N | tap X Y | swipe X Y DX DY N | tilt X Y Z | gui | blocks";
		}
		return Status();
	}

	static void Frames(int count) {
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	static void Touch(TouchPhase phase, Vector2 position, Vector2 delta) {
		// Exactly one touch for one frame, then none, so touchCount is 0 in the frames after.
		Input.touches = new[] { new UnityEngine.Touch { phase = phase, position = position, deltaPosition = delta } };
		Frames(1);
		Input.touches = new UnityEngine.Touch[0];
	}

	public static List<T> Find<T>() where T : Component {
		// Takes the first T on each active object, in GameObject.all order, so inactive templates
		// are left out.
		return GameObject.all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).Where(c => c != null).ToList();
	}

	public static string Status() {
		// The level name comes from the level index. Each player then adds counters and flags,
		// plus the controlled block's name, position and z rotation while controlBlockSC is set.
		string s = Engine.levels[Application.loadedLevel].Key + " frame " + Engine.frameCount;
		foreach (ClearChecker c in Find<ClearChecker>()) {
			s += " | P" + c.player + " score " + c.score + " line " + c.line + " combo " + c.combo + " hiScore " + c.hiScore
				+ (c.missSW ? " miss" : "") + (c.winSW ? " win" : "") + (c.loseSW ? " lose" : "");
			if (c.controlBlockSC) s += " " + c.controlBlockObj.name + " " + c.controlBlockObj.position + " rot " + c.controlBlockObj.localEulerAngles.z;
		}
		foreach (hitGame h in Find<hitGame>()) s += " | hits " + h.hitCount;
		foreach (StageControllerScript st in Find<StageControllerScript>()) s += " | stage rot " + st.transform.localEulerAngles.z;
		foreach (AudioSource a in AudioSource.played) s += " | sound " + (a.clip ? a.clip.name : "none") + " " + a.volume;
		// Cleared after reading, so each played sound appears in only one status line.
		AudioSource.played.Clear();
		return s;
	}

	// where a point of the world is on the screen, through the main camera
	public static string ScreenPoint(Vector3 p) {
		Camera cam = Camera.main;
		// Pixels per world unit; with the stub's 800-pixel height and size 15 this is about 26.67.
		// A camera at (0, 10) therefore puts the point (0, 4) at 240 240.
		float k = Screen.height / 2f / cam.orthographicSize;
		return (int)(Screen.width / 2 + (p.x - cam.transform.position.x) * k) + " " + (int)(Screen.height / 2 + (p.y - cam.transform.position.y) * k);
	}

	// a cube's colour cell in the 2 x 4 atlas (7 grey), from its uv
	public static int Cell(Transform cube) {
		Vector2 uv = cube.GetComponent<MeshFilter>().mesh.uv[0];
		// The first uv corner picks the cell: u / 0.5 gives column 0 or 1, and rows count down
		// from the top. So uv (0.5, 0.25) gives 1 + (3 - 1) * 2 = 5, and Cube's (0, 0.75) gives 0.
		return (int)(uv.x / 0.5f) + (3 - (int)(uv.y / 0.25f)) * 2;
	}

	// each field's cubes by row and column as their colour cells, the next slots' cells, and the title's blocks on the screen
	static string Blocks() {
		string s = "";
		foreach (hitBlock h in Find<hitBlock>()) s += "title block at " + ScreenPoint(h.transform.position) + "\n";
		// blocks stays null until ClearChecker.Start runs, hence the filter.
		foreach (ClearChecker c in Find<ClearChecker>().Where(c => c.blocks != null)) {
			// The row is the rounded world y, and the column is the rounded x relative to the game
			// master plus 5, so the field's x -5 to 4 fills columns 0 to 9.
			var cells = c.blocks.Where(b => b).Select(b => new { row = Mathf.RoundToInt(b.position.y), col = Mathf.RoundToInt(b.position.x - c.transform.position.x) + 5, cell = Cell(b) }).ToList();
			foreach (int row in cells.Select(p => p.row).Distinct().OrderByDescending(r => r)) {
				char[] cols = new string('.', 10).ToCharArray();
				// Each cube prints its cell as a digit; cubes outside columns 0 to 9 leave their
				// row as dots.
				foreach (var p in cells.Where(p => p.row == row && p.col >= 0 && p.col < 10)) cols[p.col] = (char)('0' + p.cell);
				s += "P" + c.player + " row " + row + " " + new string(cols) + "\n";
			}
		}
		foreach (AppearObject a in Find<AppearObject>())
			for (int i = 0; i < a.nextBlock.Length; i++)
				foreach (BlockMasterScript m in a.nextBlock[i].gameObject.GetComponentsInChildren(typeof(BlockMasterScript)))
					s += "P" + a.player + " next" + (i + 1) + " " + m.name + " " + string.Concat(m.childBlocks.Select(Cell)) + "\n";
		return s;
	}

	// ---- level building ----

	static Texture2D Tex(string name) { return new Texture2D { name = name }; }
	/// <summary>
	/// Each name carries its index, so Texs("num", 10) gives num0 to num9 and the gui listing shows
	/// which digit was drawn.
	/// </summary>
	static Texture2D[] Texs(string name, int count) { return Enumerable.Range(0, count).Select(i => Tex(name + i)).ToArray(); }
	static AudioClip Clip(string name) { return new AudioClip { name = name, length = 1 }; }	// a blank second

	/// <summary>
	/// The position is local to the parent, or a world position when parent is null.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x, float y, float z = 0) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger) {
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	static Camera Cam(string name, Transform parent, float y, float rectY, float rectHeight) {
		// Size 15 shows 30 world units of height; rectY and rectHeight pick a band of the screen,
		// so in Vs 1P gets the lower half and 2P the upper half.
		Camera cam = Make(name, parent, 0, y, -10).AddComponent<Camera>();
		cam.orthographicSize = 15;
		cam.rect = new Rect(0, rectY, 1, rectHeight);
		return cam;
	}

	// a cube of the colour atlas (2 x 4 cells, uv in cell 0)
	static GameObject Cube(string name, Transform parent, float x, float y) {
		GameObject cube = Make(name, parent, x, y);
		cube.AddComponent<Renderer>().material = new Material { mainTexture = Tex("blocks") };
		// The four uv corners cover cell 0, whose first corner Cell reads. DeleteBox starts
		// disabled until ClearChecker.LineCheck enables it for a full row.
		cube.AddComponent<MeshFilter>().mesh = new Mesh { uv = new[] { new Vector2(0, 0.75f), new Vector2(0.5f, 0.75f), new Vector2(0, 1), new Vector2(0.5f, 1) } };
		Box(cube, 1, 1, 1, false);
		cube.AddComponent<GroupCheckerScript>();
		DeleteBox delete = cube.AddComponent<DeleteBox>();
		delete.deleteTex = Tex("delete");
		delete.enabled = false;
		return cube;
	}

	// the seven tetromino prefabs, kept inactive
	static Transform[] Tetrominoes() {
		Transform[] blocks = new Transform[8];
		AudioClip put = Clip("put"), flick = Clip("flick");
		// Up, down, left and right, in the order of GroupCheckerScript.aroundObj.
		int[] dx = { 0, 0, -1, 1 }, dy = { 1, -1, 0, 0 };
		for (int s = 0; s < 7; s++) {
			int[] c = shapes[s];
			GameObject root = Make("Block" + s, null, 0, 0);
			// Inactive, so Engine runs none of the template's scripts and Find skips it.
			root.activeSelf = false;
			Box(root, 4, 4, 1, true);
			root.AddComponent<Rigidbody>();
			root.AddComponent<AudioSource>().clip = Clip("turn");
			BlockMasterScript master = root.AddComponent<BlockMasterScript>();
			BlockControler control = root.AddComponent<BlockControler>();
			BlockUpperScript upper = root.AddComponent<BlockUpperScript>();
			control.enabled = false;
			upper.enabled = false;
			Transform[] cubes = new Transform[4];
			for (int i = 0; i < 4; i++) cubes[i] = Cube("Cube" + i, root.transform, c[2 * i], c[2 * i + 1]).transform;
			// Each cube gets, per direction, the cube of the same shape one step away. In the T,
			// the centre (0,0) gets up (0,1), left (-1,0) and right (1,0), and its down slot stays
			// unset.
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					for (int k = 0; k < 4; k++)
						if (c[2 * j] == c[2 * i] + dx[k] && c[2 * j + 1] == c[2 * i + 1] + dy[k])
							cubes[i].GetComponent<GroupCheckerScript>().aroundObj[k] = cubes[j].gameObject;
			master.blockShape = s;
			master.childBlocks = cubes;
			master.BlockControlerSC = control;
			control.blockType = blockTypes[s];
			control.childBlocks = cubes;
			control.putSound = put;
			control.BlockUpperSC = upper;
			control.BlockMasterSC = master;
			// reach left and right of the root in each pose (z 0, 270, 180, 90)
			control.AngleLeft = new float[4];
			control.AngleRight = new float[4];
			// Pose p uses each cube's x, y, -x or -y as its x. For the I (x -2 to 1, y 0), pose 0
			// gives AngleLeft 2 and AngleRight 1, pose 1 gives 0 and 0, and pose 2 gives 1 and 2.
			for (int p = 0; p < 4; p++) {
				float[] xs = Enumerable.Range(0, 4).Select(i => (float)new[] { c[2 * i], c[2 * i + 1], -c[2 * i], -c[2 * i + 1] }[p]).ToArray();
				control.AngleLeft[p] = -xs.Min();
				control.AngleRight[p] = xs.Max();
			}
			upper.BlockControlerSC = control;
			upper.cBlockSound = flick;
			blocks[s] = root.transform;
		}
		return blocks;
	}

	static Texture2D[] Pair(string a, string b) { return new[] { Tex(a), Tex(b) }; }

	// a player's game master with its field: group, groupOnly, floor, start point, next slots
	static GameObject GameMaster(string name, int player, bool vs, Transform[] blocks) {
		GameObject gm = Make(name, null, 0, 0);
		Transform t = gm.transform;
		gm.AddComponent<AudioSource>();
		AppearObject appear = gm.AddComponent<AppearObject>();
		ClearChecker clear = gm.AddComponent<ClearChecker>();
		ScoreGUIScript score = gm.AddComponent<ScoreGUIScript>();
		appear.player = clear.player = player;
		appear.vsMode = vs;
		appear.block = blocks;
		appear.cBlockSound = Clip("change");
		appear.ClearCheckerSC = clear;
		appear.group = Make("Group", t, 0, 0).transform;
		appear.groupOnly = Make("GroupOnly", t, 0, 0).transform;
		// Centred at x -0.5 and 10 wide, it spans x -5.5 to 4.5 under the ten columns, tagged
		// Block1P like the FixBlock.
		appear.floorCol = Make("Floor", t, -0.5f, -1);
		appear.floorCol.tag = "Block1P";
		Box(appear.floorCol, 10, 1, 1, false);
		foreach (int x in new[] { -6, 5 }) Box(Make("SideWall", t, x, 11), 1, 25, 1, false);	// untagged: no landing
		appear.startBlock = Make("StartPoint", t, -1, 19).transform;
		appear.nextBlock = new[] { Make("Next1", t, 7, 18).transform, Make("Next2", t, 7, 13).transform };
		// The trigger boxes over the next slots are made only outside vs.
		if (!vs) {
			Box(Make("TouchChange1", t, 7, 18, -2), 4, 4, 1, true);
			Box(Make("TouchChange2", t, 7, 13, -2), 4, 4, 1, true);
		}
		// Inactive template cubes: Sphere has a Rigidbody, and FixBlock has a Rigidbody with
		// gravity off plus FixBlockMoveScript.
		GameObject sphere = Cube("Sphere", null, 0, 0);
		sphere.activeSelf = false;
		sphere.AddComponent<Rigidbody>();
		appear.blockSphere = sphere.transform;
		GameObject fix = Cube("FixBlock", null, 0, 0);
		fix.activeSelf = false;
		fix.tag = "Block1P";
		fix.AddComponent<Rigidbody>().useGravity = false;
		fix.AddComponent<FixBlockMoveScript>();
		appear.blockFix = fix.transform;

		score.ClearCheckerSC = clear;
		score.AppearObjectSC = appear;
		// Every texture is a named blank, so ScoreGUIScript's draws appear by name in the gui
		// listing.
		score.numTex = Texs("num", 10);
		score.numBTex = Texs("numB", 10);
		score.scoreTex = Pair("score", "hiScore");
		score.win_lose = Pair("win", "lose");
		score.retry = Pair("retry", "title");
		score.retry_en = Pair("retry_en", "title_en");
		score.menuTex = Texs("menu", 4);
		score.menuTex_en = Texs("menu_en", 4);
		score.vs_message = Texs("vs_message", 4);
		score.vs_message_en = Texs("vs_message_en", 4);
		score.osusumeRule = Texs("osusume", 10);
		score.osusumeRule_en = Texs("osusume_en", 10);
		score.dummyTex = Tex("dummy");
		return gm;
	}

	static MasterScript Master(GameObject gm) {
		// Only slot 0 is filled here. ClearChecker.Update reads masterSC.gameSW every frame and
		// needs this back link.
		MasterScript master = Make("Master", null, 0, 0).AddComponent<MasterScript>();
		master.AdSignalSC = Make("AdSignal", null, 0, 0).AddComponent<AdStanderdSignalScript>();
		master.AppearObjectSC[0] = gm.GetComponent<AppearObject>();
		master.ClearCheckerSC[0] = gm.GetComponent<ClearChecker>();
		master.ScoreGUISC[0] = gm.GetComponent<ScoreGUIScript>();
		master.ClearCheckerSC[0].masterSC = master;
		master.ScoreGUISC[0].MasterScriptSC = master;
		return master;
	}

	// Game, Classic (gameModeFlag[1]) and Gravity (gravityMode, the stage follows the tilt)
	static void OnePlayer(bool classic, bool gravity) {
		// Centred at y 10 with size 15, the camera sees y -5 to 25, from the floor past overLine.
		Camera cam = Cam("Main Camera", null, 10, 0, 1);
		cam.gameObject.tag = "MainCamera";
		GameObject gm = GameMaster("GameMaster", 1, false, Tetrominoes());
		AppearObject appear = gm.GetComponent<AppearObject>();
		appear.mainCam = appear.cam = cam;
		appear.debugDis = true;
		appear.gravityMode = gravity;
		Master(gm).gameModeFlag[1] = classic;
		if (gravity) Make("Stage", null, 0, 10, 1).AddComponent<StageControllerScript>();
	}

	// two players on one screen: 2P is a prefab that vsModeSetupScript puts at x -40
	static void Vs() {
		Transform[] blocks = Tetrominoes();
		Camera main = Cam("Main Camera", null, 10, 0, 1);
		main.gameObject.tag = "MainCamera";
		Camera cam1 = Cam("Camera1P", null, 10, 0, 0.5f);
		cam1.gameObject.activeSelf = false;
		GameObject gm1 = GameMaster("GameMaster", 1, true, blocks);
		GameObject gm2 = GameMaster("GameMaster2P", 2, true, blocks);
		gm2.activeSelf = false;
		Camera cam2 = Cam("Camera2P", gm2.transform, 10, 0.5f, 0.5f);
		foreach (GameObject gm in new[] { gm1, gm2 }) {
			// Both players' ClearChecker and ScoreGUIScript start disabled, and 2P and cam1 start
			// inactive, so none of them runs Update in the first frame.
			gm.GetComponent<ClearChecker>().enabled = false;
			gm.GetComponent<ScoreGUIScript>().enabled = false;
			gm.GetComponent<AppearObject>().mainCam = main;
			gm.GetComponent<AppearObject>().cam = gm.GetComponent<ScoreGUIScript>().cam = gm == gm1 ? cam1 : cam2;
		}
		MasterScript master = Master(gm1);
		vsModeSetupScript setup = Make("VsSetup", null, 0, 0).AddComponent<vsModeSetupScript>();
		setup.mainCam = main;
		setup.cam = cam1;
		setup.MasterSC = master;
		setup.ScoreGUISC[0] = master.ScoreGUISC[0];
		setup.ClearCheckerSC[0] = master.ClearCheckerSC[0];
		setup.AppearObjectSC[0] = master.AppearObjectSC[0];
		setup.gameMaster2P = gm2;
		setup.vs_message = Texs("vs_message", 4);
		setup.num = Texs("num", 10);
		setup.dummyTex = Tex("dummy");
	}

	static void Title() {
		Cam("Main Camera", null, 10, 0, 1).gameObject.tag = "MainCamera";
		GameObject title = Make("Title", null, 0, 0);
		TitleScript titleSC = title.AddComponent<TitleScript>();
		titleSC.menuTex = Texs("title_menu", 4);
		titleSC.englishTex = Pair("english_off", "english_on");
		titleSC.numTex = Texs("num", 10);
		titleSC.soundTex = Tex("sound");
		titleSC.dummyTex = Tex("dummy");
		hitGame hitGameSC = title.AddComponent<hitGame>();
		hitGameSC.numTex = Texs("num", 10);
		TitleAppBlockScript rain = Make("TitleBlocks", null, 0, 20).AddComponent<TitleAppBlockScript>();
		rain.block = Tetrominoes();
		rain.hitSound = Clip("hit");
		rain.titleSC = titleSC;
		rain.hitGameSC = hitGameSC;
	}

	// debug tools: the Wall's children, script events, a trigger, the box shower, touch read-out, a fading copy
	static void DebugLevel() {
		Cam("Main Camera", null, 10, 0, 1).gameObject.tag = "MainCamera";
		GameObject wall = Make("Wall", null, 0, 5, 15);
		// Four bricks 2 wide at x -3, -1, 1 and 3, side by side from x -4 to 4.
		for (int i = 0; i < 4; i++) Box(Make("Brick" + i, wall.transform, i * 2 - 3, 0), 2, 10, 1, false);
		wall.AddComponent<test>();
		Make("TestFunction", null, 0, 0).AddComponent<testFunction>();
		Box(Make("Trigger", null, 0, 15, 5), 12, 4, 12, true).gameObject.AddComponent<test02>();
		GameObject box = Make("Box", null, 0, 0);
		box.activeSelf = false;
		box.AddComponent<Rigidbody>();
		Box(box, 1, 1, 1, false);
		Make("WallBreak", null, 0, 0).AddComponent<wallbreak>().box = box.transform;
		Make("TouchInfo", null, 0, 0).AddComponent<TouchInfoScript>();
		GameObject copy = Make("DeleteCopy", null, 0, 10);
		copy.AddComponent<Renderer>().material = new Material { mainTexture = Tex("delete") };
		copy.AddComponent<DeleteCopyScript>();
		copy.AddComponent<TimedObjectDestructor>();
	}
}
