// Does the part that Unity would: makes each scene's objects (Unity's scene files are not written here), runs frames,
// feeds the touches typed on standard input, one a line, and prints what a person would see or hear change.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Stands in for the Unity player. Begin installs Make as the engine's scene builder and starts a
/// scene, and Make lays out that scene's objects on a grid of cells. Step turns one typed line into
/// one or more engine frames, each carrying at most one touch. Show compares what is visible and
/// audible with its previous snapshot and prints only the differences. The finger position and the
/// down flag persist between lines, so up and wait reuse the last down or move, and each Show
/// measures change against the snapshot the one before it left.
/// </summary>
public static class Program {
	/// <summary>
	/// Seconds each engine frame advances; wait divides by it, so wait 1 runs 50 frames.
	/// </summary>
	public const float FrameTime = 0.02f;
	/// <summary>
	/// Last touch position in screen pixels, kept between lines so up and wait touch where the
	/// finger last was.
	/// </summary>
	static Vector2 finger;
	static bool down;
	static int loads;
	/// <summary>
	/// Previous Show's snapshot: the key pairs an object with "" for its look or " sound" for its
	/// audio, and the value is the text compared to spot a change.
	/// </summary>
	static Dictionary<(GameObject, string), string> seen = new Dictionary<(GameObject, string), string>();

	public static void Main (){
		Begin(0);
		Show();
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			if (!Step(line))
				Console.WriteLine("unreadable: " + line);
			Show();
		}
	}

	public static void Begin (int scene){
		// Make has to be installed before Engine.Start, which builds the first scene through it at
		// once; down is cleared so a finger left down by an earlier run is not carried over.
		Engine.makeScene = Make;
		down = false;
		Engine.Start(scene);
	}

	// down X Y, move X Y, up, wait SECONDS, back: X and Y in screen pixels, 0 0 at the bottom left.
	public static bool Step (string line){
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x = 0, y = 0;
		// True only for exactly three words with two numbers, as in down 640 360; a down or move
		// without it falls to default and is rejected.
		var at = words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out y);
		switch (words.FirstOrDefault()) {
		case "down" when at:
		case "move" when at:
			finger = new Vector2(x, y);
			// The assignment inside the call sets down and passes true, so a move without an
			// earlier down still begins touching.
			Frame(words[0] == "down" ? TouchPhase.Began : TouchPhase.Moved, down = true);
			break;
		case "up" when words.Length == 1:
			Frame(TouchPhase.Ended, down);
			down = false;
			break;
		case "wait" when words.Length == 2 && float.TryParse(words[1], out x):
			// Frames are x / FrameTime rounded, so wait 7.9 runs 395 frames; the loop stops early
			// once a frame quits the application.
			for (var i = 0; i < Math.Round(x / FrameTime) && !Application.quit; i++)
				Frame(TouchPhase.Stationary, down);
			break;
		case "back" when words.Length == 1:
			Input.keyDown = KeyCode.Escape;
			Frame(TouchPhase.Stationary, down);
			Input.keyDown = KeyCode.None;
			break;
		default:
			return false;
		}
		return true;
	}

	static void Frame (TouchPhase phase, bool touching){
		Input.touches = touching ? new[] { new Touch { position = finger, phase = phase } } : new Touch[0];
		Engine.Frame(FrameTime);
	}

	/// <summary>
	/// Inverse of Camera.ScreenToWorldPoint on a 1280 × 720 screen: world x is divided by 7.2 ×
	/// aspect and y by 7.2, shifted by a half and scaled, so cell 0 at (-6, 3.2) with a 16:9 aspect
	/// gives "40 680". Throws when no camera is active, as Camera.main is then null.
	/// </summary>
	public static string Pixels (Vector3 position){
		return Math.Round((position.x / 7.2 / Camera.main.aspect + 0.5) * 1280) + " " + Math.Round((position.y / 7.2 + 0.5) * 720);
	}

	static void Show (){
		if (loads != Application.loads)
			Console.WriteLine("scene " + Application.loadedLevel + " loaded");
		loads = Application.loads;
		var now = new Dictionary<(GameObject, string), string>();
		foreach (var g in Engine.objects) {
			var text = g.GetComponent<GUIText>();
			var sprite = g.GetComponent<SpriteRenderer>();
			var audio = g.GetComponent<AudioSource>();
			if (text != null || sprite != null)
				now[(g, "")] = !g.activeInHierarchy ? "hidden" : "at " + Pixels(g.transform.position) + (text?.text != null ? " text " + text.text : "") + (sprite?.sprite != null ? " sprite " + sprite.sprite.name : "");
			if (audio != null)
				now[(g, " sound")] = (audio.isPlaying ? "plays#" : "stops#") + audio.plays;
		}
		foreach (var change in now)
			if (seen.TryGetValue(change.Key, out var was) ? was != change.Value : change.Value != "hidden" && change.Value != "stops#0")
				Console.WriteLine(change.Key.Item1.name + change.Key.Item2 + " " + change.Value.Split('#')[0]);
		// Keys gone since the last Show belong to objects no longer in Engine.objects, as after
		// Destroy; of these only a looped source that was playing is reported, as stopping.
		foreach (var gone in seen.Keys.Except(now.Keys))
			if (seen[gone].StartsWith("plays") && gone.Item1.GetComponent<AudioSource>().loop)
				Console.WriteLine(gone.Item1.name + " sound stops");
		seen = now;
		if (Application.url != null)
			Console.WriteLine("opened " + Application.url);
		Application.url = null;
		if (Application.quit)
			Console.WriteLine("quit");
	}

	/// <summary>
	/// Cells run 16 to a row, 0.8 world units (80 pixels) apart, from (-6, 3.2) downward; cell 36
	/// is column 4 of row 2, at (-2.8, 1.6). The position is set directly, so a child sits at its
	/// own cell rather than relative to its parent.
	/// </summary>
	static GameObject Node (string name, GameObject parent = null, int cell = 0){
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.transform.position = new Vector3(-6 + cell % 16 * 0.8f, 3.2f - cell / 16 * 0.8f, 0);
		return g;
	}

	// A blank placeholder sprite in a cell of a 16 × 9 grid (80 pixels a cell), touchable with a collider.
	static GameObject Sprite (string name, GameObject parent, int cell, bool touchable){
		var g = Node(name, parent, cell);
		g.AddComponent<SpriteRenderer>();
		if (touchable)
			g.AddComponent<Collider2D>();
		return g;
	}

	/// <summary>
	/// Scene 0 is the splash with only the camera, Loading and ExitButton; scene 1 is the menu,
	/// whose camera lacks bgMultiRes; every higher scene is a level.
	/// </summary>
	static void Make (int scene){
		var camera = Node("Main Camera");
		camera.AddComponent<Camera>();
		if (scene != 1)
			camera.AddComponent<bgMultiRes>();
		if (scene == 0) {
			Node("Loading").AddComponent<Loading>();
			Node("ExitButton").AddComponent<ExitButton>();
			return;
		}
		Node("ClickObj").AddComponent<AudioSource>();
		if (scene == 1)
			Menu();
		else
			Level(scene);
	}

	static void Menu (){
		Node("MainMenuSound").AddComponent<MainMenuSound>();
		Node("StopGamePlay").AddComponent<StopGamePlay>();
		var menu = Node("Menu");
		var setting = Node("Setting");
		setting.SetActive(false);
		string[] names = { "Settings", "Level 1", "Level 2", "Level 3", "Level 4", "Level 5", "More", "Rate", "Sound", "Effects", "Back" };
		int[] types = { 2, 5, 5, 5, 5, 5, 6, 7, 1, 3, 4 };
		for (var i = 0; i < names.Length; i++) {
			// The first eight buttons go into Menu at cells 36 to 43, the last three into the
			// hidden Setting at cells 70 to 72.
			var button = Sprite(names[i], i < 8 ? menu : setting, i < 8 ? 36 + i : 62 + i, true).AddComponent<MainMenu>();
			button.btnType = types[i];
			// A level button's number is the scene it loads: Level 1, at index 1, gets 2.
			button.lvlNumber = types[i] == 5 ? i + 1 : 0;
			button.setting = setting;
			button.Menu = menu;
			// Only Sound and Effects switch sprites; they start on and hold the off sprite in
			// changeSprite.
			if (types[i] == 1 || types[i] == 3) {
				button.GetComponent<SpriteRenderer>().sprite = new Sprite { name = names[i] + " on" };
				button.changeSprite = new Sprite { name = names[i] + " off" };
			}
		}
	}

	static void Level (int scene){
		Node("GamePlaySound").AddComponent<GamePlaySound>();
		var timer = Node("Timer", null, 0);
		timer.AddComponent<GUIText>();
		timer.AddComponent<Timer>();
		var score = Node("Score", null, 1);
		score.AddComponent<GUIText>();
		score.AddComponent<Score>();
		Sprite("Back", null, 2, true).AddComponent<BackToMain>().btnType = 1;
		var hint = Sprite("HintImage", null, 3, false);
		hint.SetActive(false);
		var bin = Sprite("Bin", null, 4, false);
		bin.AddComponent<AudioSource>();
		var panels = new GameObject[3];
		var tools = new GameObject[3];
		for (var i = 0; i < 3; i++) {
			panels[i] = Node("Tools " + (i + 1));
			panels[i].SetActive(i == 0);
			tools[i] = Sprite("Tool " + (i + 1), panels[i], 133 + i, true);
			tools[i].AddComponent<DragScrollerItems>();
		}
		for (var i = 0; i < 4; i++) {
			// Tabs fill cells 128 to 131; the fourth is Hint, btnType 2, pointed at the first
			// panel by i % 3.
			var tab = Sprite(i < 3 ? "Tab " + (i + 1) : "Hint", null, 128 + i, true).AddComponent<ScrollerItems>();
			tab.btnType = i < 3 ? 1 : 2;
			tab.ScrollObjects = panels;
			tab.respectiveObject = panels[i % 3];
			tab.HintImage = hint;
		}
		var congrates = Node("Congrates");
		congrates.SetActive(false);
		congrates.AddComponent<AudioSource>();
		congrates.AddComponent<SoundOnAwakw>();
		var final = Node("Final score", congrates, 6);
		final.AddComponent<GUIText>();
		final.AddComponent<Score>();
		string[] names = { "Next", "Menu", "Congrates 2", "Congrates 3", "Quit" };
		for (var i = 0; i < names.Length; i++) {
			var button = Sprite(names[i], congrates, 7 + i, true).AddComponent<Congrates>();
			// Next and Menu both get btnType 1, the rest 2 to 4; Next leads to the following scene
			// up to scene 6, whose Next goes back to scene 1.
			button.btnType = Math.Max(i, 1);
			button.lvlNumber = i == 0 && scene < 6 ? scene + 1 : 1;
		}
		var status = Node("GameStatus").AddComponent<GameStatus>();
		status.lvlNumber = scene - 1;
		status.congrates = congrates;
		status.timer = timer;
		status.Score = score;
		status.ScrollObjects = panels;
		// Things per level, indexed by scene − 2, so scene 2 gets 40.
		int[] things = { 40, 29, 39, 36, 38 };
		// Things cycle item, trash, stain by i % 3 and are numbered i + 1, so names stay unique
		// across kinds; cell advances once per sprite, twice for an item and its outline.
		for (int i = 0, cell = 16; i < things[scene - 2]; i++) {
			var number = " " + (i + 1);
			if (i % 3 == 0) {
				var item = Sprite("Item" + number, null, cell++, true).AddComponent<DragToActualPlace>();
				item.ObjectToCollide = Sprite("Outline" + number, null, cell++, false);
				item.ObjectToCollide.SetActive(false);
			}
			else if (i % 3 == 1)
				Sprite("Trash" + number, null, cell++, true).AddComponent<Trash>().ObjectToCollide = bin;
			else {
				// Each group of three things moves to the next tool: i = 2 gets Tool 1, 5 Tool 2,
				// 8 Tool 3, 11 Tool 1 again.
				var tool = tools[i / 3 % 3];
				var stain = Sprite("Stain" + number + " for " + tool.name, null, cell++, false);
				stain.AddComponent<Stains>().ObjectToCollide = tool;
				stain.AddComponent<Anims>();
				stain.AddComponent<AudioSource>();
				// The animator sends PlaySound at its start, then StopSound and Completed once its
				// time reaches its one-second length.
				stain.AddComponent<Animator>().events.AddRange(new[] { (0f, "PlaySound"), (1f, "StopSound"), (1f, "Completed") });
			}
		}
	}
}
