// Example host: does the engine's part for the game's scenes on the engine stand-in (builds the objects,
// wires the inspector fields, runs frames) and plays them from typed commands. Art is blank placeholders.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the scenes from the console. Main prints the screen after the first frame and again after
/// each command. It stops once Engine.quit is set or standard input ends, where ReadLine gives
/// null.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Start();
		Console.WriteLine(Show());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Command(line);
			Console.WriteLine(Show());
		}
	}

	/// <summary>Registers the scenes' builders, loads scene 0 and runs its first frame.</summary>
	public static void Start()
	{
		Engine.levels[0] = Scene0;
		Engine.levels[1] = Scene1;
		// Cleared before loading so that the Main loop and Engine.Run go ahead even when an
		// earlier run ended with quit set.
		Engine.quit = false;
		Engine.Load(0);
		// This first frame runs the scene's Awake and Start methods, so the first Show already
		// reports what they set.
		Engine.Step();
	}

	/// <summary>Runs one typed command; each but wait and quit runs one frame.</summary>
	public static void Command(string line)
	{
		// Runs of spaces give no empty words, so "click  Menu" splits into two words. An empty
		// line gives no words and falls through to the help text.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Action input = null;
		switch (w.Length > 0 ? w[0] : "")
		{
			case "click":
				// Wrapped as an action so that Engine.Step runs it inside the frame, after Awake
				// and Start and before Update, where a button's message would arrive. The lookup
				// also happens then, so objects that Start activates can be found.
				input = () =>
				{
					// Find sees only active objects, so a child of a hidden panel gives "no such
					// object". Without a third word the message is OnClick: "click Menu" sends
					// OnClick to every script on Menu.
					GameObject target = w.Length > 1 ? GameObject.Find(w[1]) : null;
					if (target == null) Console.WriteLine("no such object");
					else target.SendMessage(w.Length > 2 ? w[2] : "OnClick");
				};
				break;
			// Held for this one frame only, because Engine.Step clears mouseDown and key at the
			// end of the frame.
			case "tap": Input.mouseDown = true; break;
			case "back": Input.key = KeyCode.Escape; break;
			// Unlike tap and back, acceleration is never cleared, so a tilt lasts until the next
			// one. Missing or unreadable numbers read as 0, so a bare "tilt" levels it.
			case "tilt": Input.acceleration = new Vector3(Number(w, 1), Number(w, 2), 0); break;
			// Engine.Run steps round(seconds / deltaTime) frames, so "wait 2" at 1/60 s runs 120
			// frames with no input. The return skips the extra frame at the end.
			case "wait": Engine.Run(Number(w, 1)); return;
			case "load":
				// The cast truncates, so "load 1.7" loads level 1 and "load" alone loads level 0.
				int level = (int)Number(w, 1);
				// Checked first because Engine.Load calls levels[level] directly, which throws
				// KeyNotFoundException for an unknown index.
				if (!Engine.levels.ContainsKey(level)) { Console.WriteLine("no such level"); return; }
				// The scene is rebuilt at once, and the Step below then runs the new objects'
				// Awake and Start.
				Engine.Load(level);
				break;
			// No frame runs here. Main still prints the screen once more, then its loop sees quit
			// and ends.
			case "quit": Engine.quit = true; return;
			default: Console.WriteLine("commands: click NAME [MESSAGE], tap, tilt X Y, back, wait SECONDS, load N, quit"); return;
		}
		Engine.Step(input);
	}

	/// <summary>
	/// Reads word i as a float and gives 0 when the word is missing or does not parse. The
	/// invariant culture makes "0.5" parse the same under any locale.
	/// </summary>
	static float Number(string[] w, int i)
	{
		float f;
		return w.Length > i && float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0;
	}

	/// <summary>The screen as text: game state, screens shown, shown labels and bars, attachments and viewports.</summary>
	public static string Show()
	{
		var s = new StringBuilder();
		// The tutorial step is added only while the state is GameTutorial.
		foreach (GameStateScript g in Object.FindObjectsOfType<GameStateScript>())
			s.AppendLine("state: " + g.gameState + (g.gameState == GameState.GameTutorial ? " " + g.tutorialState : ""));
		// Lists the active children of the Click_manager's object, which in scene 0 are the UI
		// panels left visible.
		foreach (Click_manager c in Object.FindObjectsOfType<Click_manager>())
			s.AppendLine("screens: " + string.Join(", ", c.transform.Cast<Transform>().Where(t => t.gameObject.activeInHierarchy).Select(t => t.name)));
		foreach (UILabel l in Object.FindObjectsOfType<UILabel>()) s.AppendLine(l.name + ": " + l.text);
		foreach (UISlider b in Object.FindObjectsOfType<UISlider>()) s.AppendLine(b.name + ": " + b.sliderValue.ToString("0.00", CultureInfo.InvariantCulture));
		// Printed only when item slots exist, as in scene 1. The value stays empty while nothing
		// is held on the cursor.
		if (Object.FindObjectsOfType<UIItemSlot>().Length > 0) s.AppendLine("cursor: " + (UIItemSlot.draggedItem != null ? UIItemSlot.draggedItem.name : ""));
		// Each point's child objects, which are the models attached to it.
		foreach (InvAttachmentPoint p in Object.FindObjectsOfType<InvAttachmentPoint>())
			s.AppendLine(p.name + " holds " + string.Join(", ", p.transform.Cast<Transform>().Select(t => t.name)));
		foreach (UIViewport v in Object.FindObjectsOfType<UIViewport>())
			s.AppendLine(v.name + " rect " + v.camera.rect + " size " + v.camera.orthographicSize.ToString("0.00", CultureInfo.InvariantCulture));
		return s.ToString();
	}

	/// <summary>
	/// The parent is set before the position. The parent setter keeps the world position, so
	/// setting the position first would make x, y and z world coordinates. In this order they are
	/// local to the parent, as with Player at (0, -3, 0) under the rig.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Gives the object a sphere collider of that radius and the tag. The engine sends
	/// OnTriggerEnter to both objects when two such spheres start to overlap.
	/// </summary>
	static GameObject Trigger(GameObject g, float radius, string tag)
	{
		g.AddComponent<Collider>().radius = radius;
		g.tag = tag;
		return g;
	}

	/// <summary>
	/// A blank asset with only a name, used as placeholder art and sound.
	/// </summary>
	static T Named<T>(string name) where T : Object, new() { return new T { name = name }; }

	/// <summary>A prefab that moves toward the player, with its parts three units off the tunnel's axis.</summary>
	static GameObject Spawned(string name, string tag, float radius, int parts, Func<GameObject, Component> part)
	{
		// The root is a prefab, so neither it nor its parts are active and their scripts do not
		// run. The copies made by Object.Instantiate are not prefabs, so their scripts do run.
		GameObject root = Engine.Prefab(Make(name));
		root.AddComponent<MovementScript>();
		// Part i sits at local (0, -3, 5i), so three parts lie at z 0, 5 and 10, at the player's
		// height. Each part is named after its tag and gets its script from part.
		for (int i = 0; i < parts; i++) part(Trigger(Make(tag, root, 0, -3, 5 * i), radius, tag));
		return root;
	}

	static GameObject Pickup(string name, string tag, int health)
	{
		// One part of radius 1 whose ObjectCollisionScript has decreaseHealth set to health;
		// AidBox passes -20.
		return Spawned(name, tag, 1, 1, p => { var o = p.AddComponent<ObjectCollisionScript>(); o.decreaseHealth = health; return o; });
	}

	/// <summary>Scene 0: the game. The tunnel runs along z; the player sits three units below its axis at z 0.</summary>
	static void Scene0()
	{
		GameObject manager = Make("GameManager");
		var state = manager.AddComponent<GameStateScript>();
		var score = manager.AddComponent<ScoreManager>();
		var main = manager.AddComponent<MainScript>();

		GameObject ui = Make("UI");
		var click = ui.AddComponent<Click_manager>();
		Func<string, GameObject> panel = n => Make(n, ui);
		Func<string, GameObject, UILabel> label = (n, p) => Make(n, p).AddComponent<UILabel>();
		Func<string, GameObject, ProgressBarScript> bar = (n, p) =>
		{
			GameObject b = Make(n, p);
			b.AddComponent<UISlider>();
			return b.AddComponent<ProgressBarScript>();
		};
		// The inspector fields are all filled before the first Step, so the scripts' Awake and
		// Start already see them.
		click._gameState = state;
		click._menuObj = panel("Menu");
		click.grid = Make("Grid", click._menuObj);
		click._hudObj = panel("HUD");
		click._coinText = label("Coins", click._hudObj);
		click._distanceText = label("Distance", click._hudObj);
		score._panel = bar("Health", click._hudObj).gameObject;
		score._mainPanel = ui;
		click._magnetHudObj = panel("MagnetHUD");
		main._magnet = bar("Magnet", click._magnetHudObj);
		click._shieldHudObj = panel("ShieldHUD");
		main._shield = bar("Shield", click._shieldHudObj);
		click._pauseObj = panel("Pause");
		click._optionObj = panel("Options");
		click._gameOverObj = panel("GameOver");
		click._coinTextGameOver = label("CoinsGameOver", click._gameOverObj);
		click._distanceTextGameOver = label("DistanceGameOver", click._gameOverObj);
		click._scoreMultiplier = label("Score", click._gameOverObj);
		click._heyZapObj = panel("HeyZap");
		click._highScoreScreen = panel("HighScore");
		click._highScoreLable = label("HighScoreText", click._highScoreScreen);
		click._helpScreenOne = panel("Help1");
		click._helpScreenTwo = panel("Help2");
		click._helpScreenThree = panel("Help3");
		// Hides every panel but the menu, while the menu's own children such as Grid stay active.
		// Enumerating ui.transform walks a copy of its children.
		foreach (Transform t in ui.transform) if (t.gameObject != click._menuObj) t.gameObject.SetActiveRecursively(false);
		main._clickMng = click;
		main._gameState = state;
		main.tunnelTextures = new[] { "rock", "ice", "lava", "moss" }.Select(Named<Texture>).ToArray();

		// The camera, coin collector, player, start position and ground are children of this
		// object, so they move and turn with it.
		GameObject rig = Make("GameObject");
		GameObject audio = Make("ManageAudio", Make("Main Camera", rig, 0, 0, -12));
		audio.AddComponent<AudioSource>();
		// Nine placeholder clips, kept in _audio in this order.
		audio.AddComponent<Audiomanager>()._audio = new[] { "hit", "click", "coin", "game over", "invisible", "jump", "magnet", "main menu", "aid box" }
			.Select(Named<AudioClip>).ToArray();
		// An untagged sphere of radius 1 on the tunnel's axis at z -10.
		Trigger(Make("CoinCollector", rig, 0, 0, -10), 1, "Untagged");
		GameObject player = Trigger(Make("Player", rig, 0, -3, 0), 0.5f, "Player");
		player.AddComponent<Animation>();
		var jump = player.AddComponent<PlayerJumpScript>();
		// Starts at the player's own place, three units below the axis.
		jump.startPos = Make("StartPosition", rig, 0, -3, 0);
		jump._texture = new[] { Named<Texture2D>("player"), Named<Texture2D>("player hit") };
		jump._mterial = Named<Material>("player");
		rig.AddComponent<PlayerRotationScript>()._player = player;
		// Touched only at the start position, so a jump leaves it and the return touches it again.
		Trigger(Make("Ground", rig, 0, -3.9f, 0), 0.5f, "Ground");
		// A child of the player, so it follows the player.
		GameObject sphere = Make("PowerSphere", player);
		sphere.AddComponent<Renderer>();
		sphere.AddComponent<PowerViewScript>()._sphereTex = new[] { Named<Texture>("magnet sphere"), Named<Texture>("shield sphere") };

		for (int i = 0; i < 3; i++)
		{
			// The three tunnels sit at z 0, 128.1 and 256.2.
			GameObject tunnel = Make("Tunnel" + i, null, 0, 0, 128.1f * i);
			tunnel.AddComponent<Renderer>();
			tunnel.AddComponent<TunnelScript>();
		}

		// Obstacle0 to Obstacle3 have decreaseHealth 10, 20, 30 and 40.
		GameObject[] obstacles = Enumerable.Range(0, 4).Select(i => Pickup("Obstacle" + i, "Obstacle", 10 * (i + 1))).ToArray();
		// Coins0 to Coins4 hold 1 to 5 coins, five units apart.
		GameObject[] coins = Enumerable.Range(0, 5).Select(i => Spawned("Coins" + i, "Coin", 1, i + 1, p => p.AddComponent<CoinScript>())).ToArray();
		// The shield bonus carries the tag "Invisible" and the aid box the tag "Power".
		GameObject[] bonuses = { Pickup("MagnetBonus", "Magnet", 0), Pickup("ShieldBonus", "Invisible", 0), Pickup("AidBox", "Power", -20) };
		for (int i = 0; i < 3; i++)
		{
			// The spawners stand at z 200, 230 and 260 and all share the same three prefab arrays.
			var spawner = Make("Spawner" + i, null, 0, 0, 200 + 30 * i).AddComponent<CreateAndMoveEmptyScript>();
			spawner.prefabObj = obstacles;
			spawner.prefabObjCoin = coins;
			spawner.bonusPrefab = bonuses;
		}
		// A coin group in the player's path from the start, for the tutorial's Collect step.
		Object.Instantiate(coins[2], new Vector3(0, 0, 100), Quaternion.identity);

		GameObject bird = Make("Bird", null, 0, 6, 20);
		bird.AddComponent<Animation>().Play("Take 001");
		bird.AddComponent<AnimationSpeedScript>();
		Make("Trail", null, 0, 4, 10).AddComponent<AttachScript>();
	}

	/// <summary>Scene 1: the UI toolkit's inventory components.</summary>
	static void Scene1()
	{
		InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Helmet };
		// Each item's model is a prefab, so it is not part of the running scene by itself.
		Func<string, InvBaseItem.Slot, int, int, InvBaseItem> item = (n, slot, min, max) =>
			new InvBaseItem { name = n, slot = slot, minItemLevel = min, maxItemLevel = max, attachment = Engine.Prefab(Make(n + " model")) };
		// An item's ID is its index here: Sword 0, Axe 1, Buckler 2 and Helm 3.
		Make("Database").AddComponent<InvDatabase>().items.AddRange(new[] {
			item("Sword", slots[0], 1, 5), item("Axe", slots[0], 3, 8), item("Buckler", slots[1], 1, 3), item("Helm", slots[2], 2, 4) });

		GameObject hero = Make("Hero");
		var equipment = hero.AddComponent<InvEquipment>();
		// ID 9 is past the four items, so InvDatabase.FindByID gives null for it.
		hero.AddComponent<EquipItems>().itemIDs = new[] { 0, 2, 9 };
		// The points are children of the hero, where InvEquipment.Replace looks for them with
		// GetComponentsInChildren.
		foreach (InvBaseItem.Slot slot in slots) Make(slot + "Point", hero).AddComponent<InvAttachmentPoint>().slot = slot;
		Make("RandomItem").AddComponent<EquipRandomItem>().equipment = equipment;

		GameObject ui = Make("UI");
		foreach (InvBaseItem.Slot slot in slots)
		{
			GameObject g = Make(slot + "Slot", ui);
			var s = g.AddComponent<UIEquipmentSlot>();
			s.equipment = equipment;
			s.slot = slot;
			s.label = g.AddComponent<UILabel>();
		}
		var storage = Make("Storage", ui).AddComponent<UIItemStorage>();
		// Set before any use, because the storage sizes its array from maxItemCount on first
		// access and keeps that array.
		storage.maxItemCount = 3;
		// Slot indexes 0 to 2 match the three places set above.
		for (int i = 0; i < 3; i++)
		{
			GameObject g = Make("Storage" + i, ui);
			var s = g.AddComponent<UIStorageSlot>();
			s.storage = storage;
			s.slot = i;
			s.label = g.AddComponent<UILabel>();
		}

		GameObject source = Make("Main Camera", null, 0, 0, -10);
		// The tag is what Camera.main looks for.
		source.tag = "MainCamera";
		source.AddComponent<Camera>();
		var viewport = Make("Viewport").AddComponent<UIViewport>();
		viewport.gameObject.AddComponent<Camera>();
		// With the main camera at the origin in x and y, size 5 and an 800 by 480 screen,
		// WorldToScreenPoint puts these corners at pixels (160, 360) and (640, 120).
		viewport.topLeft = Make("TopLeft", null, -5, 2.5f).transform;
		viewport.bottomRight = Make("BottomRight", null, 5, -2.5f).transform;
	}
}
