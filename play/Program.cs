// The start: does the host's part. It registers the scenes and prefabs that the editor would hold, in their
// plainest form (art blank), loads scene 0 and reads typed commands that stand in for the touch screen.
using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Runs until input ends or a quit command arrives, then writes the settings. Commands are read
	/// one per line, so a script of them can be piped in.
	/// </summary>
	static void Main()
	{
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null && Command(line))
		{
		}
		PlayerPrefs.Save();
	}

	// Registers the scenes and prefabs once, loads scene 0 and runs frames until it has gone on to MainMenu.
	public static void Boot()
	{
		// Scenes are added only on the first call, so calling Boot again just reloads scene 0
		// instead of listing each scene twice.
		if (Engine.scenes.Count == 0)
		{
			// List order is the build index: LoadLevel(0) builds Loading, and LoadLevel by name
			// takes the first entry with that name.
			Engine.scenes.Add(("Loading", LoadingScene));
			Engine.scenes.Add(("MainMenu", MainMenuScene));
			Engine.scenes.Add(("InGame", InGameScene));
			// Each loop pass has its own name, so each builder makes the object it was keyed for.
			// The key is the path that Resources.Load is asked for.
			foreach (string name in new[] { "Player1", "Player2", "Player3", "Baby" })
				Engine.AddPrefab(GameLoop.SKIN + "/" + name, () => PlayerPrefab(name));
			foreach (string name in new[] { "Obstacle", "ObstacleBaby" })
				Engine.AddPrefab(GameLoop.SKIN + "/" + name, () => ObstaclePrefab(name));
		}
		// LoadLevel only marks the scene, which is built at the start of the next Frame. The loop
		// below builds it and then runs frames until a script of the Loading scene has loaded
		// MainMenu.
		Application.LoadLevel(0);
		do
			Engine.Frame();
		while (Application.loadedLevelName != "MainMenu");
	}

	public static bool Command(string line)
	{
		// Splits into at most two trimmed pieces, the command and the rest, so a name with spaces
		// stays whole: "tap Play Again" gives "tap" and "Play Again". A blank line gives no words
		// and falls to the empty case.
		string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		string name = words.Length > 1 ? words[1] : null;
		switch (words.Length > 0 ? words[0] : "")
		{
		case "tap":
			GameObject target = name == null ? null : GameObject.Find(name);
			if (name != null && !target)
				Console.WriteLine("No active object " + name);
			else
				Engine.Tap(target ? Camera.main.WorldToScreenPoint(target.transform.position) : new Vector3(Screen.width / 2, Screen.height / 2, 0));
			break;
		case "wait":
			float seconds = name == null ? 1 : float.Parse(name, System.Globalization.CultureInfo.InvariantCulture);
			// At timeScale 1 this runs sixty frames per second asked for: "wait 0.5" runs 30
			// frames and "wait 0.51" runs 31.
			for (int i = 0; i < seconds * 60; i++)
				Engine.Frame();
			break;
		case "show":
			Console.WriteLine("Screen of " + Application.loadedLevelName + ":");
			// Lists, in build order, the active objects that show text or an enabled renderer.
			// Cameras, controllers and bare boxes such as TouchSpace are left out.
			foreach (GameObject g in Engine.objects)
			{
				Renderer r = g.GetComponent<Renderer>();
				TextMesh text = g.GetComponent<TextMesh>();
				if (g.activeInHierarchy && (text || r && r.enabled))
					Console.WriteLine("  " + g.name + " " + g.transform.position + (text ? " \"" + text.text + "\"" : ""));
			}
			break;
		case "pause":
		case "resume":
			Engine.Broadcast("OnApplicationPause", words[0] == "pause");
			break;
		case "quit":
			return false;
		case "":
			break;
		default:
			Console.WriteLine("Unknown command: " + line);
			break;
		}
		return true;
	}

	/// <summary>
	/// The x, y and z given are world coordinates even under a parent; the child keeps that spot
	/// and then moves with the parent. Close, at y 190 under StorePanel at y 250, sits 60 below the
	/// panel's centre.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		if (parent)
			g.transform.parent = parent.transform;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}
	static GameObject WithSprite(GameObject g, float width, float height)
	{
		g.AddComponent<SpriteRenderer>().sprite = new Sprite(width, height);
		return g;
	}
	static GameObject WithBox(GameObject g, float width, float height)
	{
		g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return g;
	}
	static GameObject WithText(GameObject g, string text)
	{
		g.AddComponent<TextMesh>().text = text;
		return g;
	}
	static GameObject Button(string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject g = WithBox(WithSprite(Obj(name, x, y, z, parent), 24, 14), 24, 14);
		g.AddComponent<DORMEZOButtonPressedAnimSc>();
		return g;
	}
	// The view is 180 units wide, as far as the player goes before it wraps, and 270 high, centred on 0.
	static void MainCamera()
	{
		// The tag is how Camera.main finds it. At z -10 it is in front of every object built here.
		GameObject g = Obj("Main Camera", 0, 0, -10);
		g.tag = "MainCamera";
		g.AddComponent<Camera>().orthographicSize = 135;
	}

	static void LoadingScene()
	{
		MainCamera();
		Obj("Loading", 0, 0, 0).AddComponent<Loading>().defaultBtnSound = new AudioClip();
		Obj("Analytics", 0, 0, 0).AddComponent<FlurryAnalyticsListener>();
		// A full-screen cover just behind the camera. OverLaySc keeps it across scenes, so this
		// one object also serves MainMenu and InGame.
		WithSprite(Obj("Overlay", 0, 0, -9), 180, 270).AddComponent<OverLaySc>();
	}

	static void MainMenuScene()
	{
		MainCamera();
		Obj("MainMenu", 0, 0, 0).AddComponent<MainMenu>();
		WithSprite(Obj("Background", 0, 0, 10), 180, 204.8f).AddComponent<BasicSpriteParallax>();
		string[] characters = { "Player1", "Player2", "Player3", "Baby" };
		for (int i = 0; i < characters.Length; i++)
		{
			GameObject b = Button(characters[i], -48 + 32 * i, 30, -1);
			b.tag = "PlayButton";
			b.AddComponent<PlayAgainSc>().buttonValue = characters[i];
		}
		// Found by name just after it was built, the Player3 button becomes the lock's parent,
		// whose name the store's message uses. The lock has no box, so taps on it still reach the
		// button.
		WithSprite(Obj("lock", 16, 30, -2, GameObject.Find("Player3")), 10, 10).AddComponent<DORMEZOPurchasableItemButtonSc>();
		Button("ResetHighScore", 40, -70, -1).AddComponent<ResetHighScore>();
		// Parked above the view, which ends at y 135. Its background is a separate object, not a
		// child.
		GameObject panel = WithSprite(Obj("StorePanel", 0, 250, -4), 120, 160);
		panel.AddComponent<ShowHidePanelSc>().bg = WithSprite(Obj("StoreBg", 0, 0, -3), 180, 270);
		ShowHidePanelBtnSc store = Button("Store", -40, -70, -1).AddComponent<ShowHidePanelBtnSc>();
		store.panelGo = panel;
		ShowHidePanelBtnSc close = Button("Close", 0, 190, -5, panel).AddComponent<ShowHidePanelBtnSc>();
		close.panelGo = panel;
		close.type = ShowHidePanelBtnSc.enStates.Hide;
	}

	static void InGameScene()
	{
		MainCamera();
		// Built before GameLoop, so that its Start runs first; parked above the view.
		GameObject panel = WithSprite(Obj("GameOverPanel", 0, 300, -2), 120, 100);
		GameOverPanelSc over = panel.AddComponent<GameOverPanelSc>();
		over.openSnd = new AudioClip();
		over.bg = WithSprite(Obj("GameOverBg", 0, 0, -1.5f), 180, 270);
		WithSprite(Obj("new", 40, 330, -3, panel), 20, 10);
		WithText(Obj("GameOverScore", 0, 320, -3, panel), "");
		WithText(Obj("HighScore", 0, 300, -3, panel), "");
		over.menuBtn = Button("Menu", -25, 275, -3, panel);
		over.menuBtn.AddComponent<MenuBtnSc>();
		over.retryBtn = Button("Retry", 25, 275, -3, panel);
		over.retryBtn.AddComponent<RetryBtnSc>();
		over.cats = WithSprite(Obj("Cats", -40, 330, -3, panel), 16, 16);
		over.frogs = WithSprite(Obj("Frogs", -40, 330, -3, panel), 16, 16);
		over.monkeys = WithSprite(Obj("Monkeys", -40, 330, -3, panel), 16, 16);
		over.babys = WithSprite(Obj("Babys", -40, 330, -3, panel), 16, 16);
		GameObject lower = WithSprite(Obj("GameOverLowerPanel", 0, -300, -2), 120, 30);
		lower.AddComponent<GameOverLowerPanelSc>();
		Button("ShowVideo", 0, -300, -3, lower).AddComponent<ShowVideoBtnSc>();
		ParallaxSc parallax = Obj("Parallax", 0, 0, 0).AddComponent<ParallaxSc>();
		parallax.Stars = new Sprite(180, 204.8f);
		parallax.Moon = new Sprite(20, 20);
		parallax.MoonSmall = new Sprite(10, 10);
		// In front of the obstacles and the player, behind every button.
		WithBox(Obj("TouchSpace", 0, 0, -1), 180, 270).AddComponent<TouchSpaceSc>();
		WithText(Obj("ScoreText", 0, 85, -5), "0").tag = "ScoreText";
		// At z -5 it is in front of the TouchSpace box at -1, so a tap on it goes to the button
		// and not to the touch area.
		GameObject pauseBtn = Button("PauseBtn", 50, 85, -5);
		pauseBtn.AddComponent<PauseBtnSc>();
		GameObject pauseOverlay = WithSprite(Obj("PauseOverlay", 0, 0, -4), 180, 270);
		GameObject tapMsg = WithText(Obj("TapMsg", 0, 20, -5), "Tap to start");
		// Built last, so in each frame its Start and Update run after those of the scene's other
		// behaviours.
		GameLoop loop = Obj("GameLoop", 0, 0, 0).AddComponent<GameLoop>();
		loop.pauseBtn = pauseBtn;
		loop.pauseOverley = pauseOverlay;
		loop.tapMsg = tapMsg;
		loop.parallax = parallax.gameObject;
	}

	// Lowered by 30 in GameLoop, it stands at y -70, where the obstacles pass.
	static GameObject PlayerPrefab(string name)
	{
		GameObject g = WithBox(WithSprite(Obj(name, 0, -40, 0), 10, 10), 8, 8);
		g.AddComponent<Player>().extraSpeed = 0.001f;
		g.AddComponent<Animator>();
		Obj("SmokeLeft", -6, -40, 0, g).AddComponent<ParticleSystem>();
		Obj("SmokeRight", 6, -40, 0, g).AddComponent<ParticleSystem>();
		Obj("Explosion", 0, -40, 0, g).AddComponent<Animator>();
		return g;
	}

	// A gap of 40 with a goal across it, and a wall on each side out past the screen's edges.
	static GameObject ObstaclePrefab(string name)
	{
		GameObject g = Obj(name, 0, 0, 0);
		g.AddComponent<Obstacle>();
		WithBox(Obj("Goal", 0, 0, 0, g), 40, 4).tag = "Goal";
		// Each wall is 200 wide and centred at x ±120, so its inner edge is at ±20, the goal's
		// ends, and its outer edge is at ±220, far past the view's ±90.
		WithBox(WithSprite(Obj("WallLeft", -120, 0, 0, g), 200, 4), 200, 4).tag = "Wall";
		WithBox(WithSprite(Obj("WallRight", 120, 0, 0, g), 200, 4), 200, 4).tag = "Wall";
		return g;
	}
}
