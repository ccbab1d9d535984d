// The console host: does the engine's part (loads the levels as their scene files would, runs the
// frame loop) and the player's (touches, clicks and GUI presses typed as commands).
using System;
using System.Linq;
using UnityEngine;

// Game time per frame in seconds: every frame passes Time.deltaTime = 0.1, so "wait 2" runs 20
// frames.
const float step = 0.1f;
// A level's index is its position here: Load builds 0 as the intro, 1 as the splash and any other
// index as training. A level asked for by name is looked up in this array.
string[] levels = { "Intro", "Splash", "Training" };
// The message and GUI text last printed; Frame prints a line only when one of these changes.
string shownMessage = "", shownGui = "";

Load(0);
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	int frames = 1;
	switch (words[0])
	{
		case "wait" when words.Length == 2 && float.TryParse(words[1], out float seconds):
			// Seconds become whole frames, rounded and at least one: "wait 5" gives 50 frames, and
			// "wait 0.02" gives round(0.2) = 0, raised to 1.
			frames = Math.Max(1, (int)Math.Round(seconds / step));
			break;
		// The guard covers both words. Each side gets the other's collider, as a trigger reports
		// to both objects, and DontRequireReceiver keeps objects with no handler from logging.
		case "enter" or "exit" when words.Length == 3:
			GameObject a = Touchable(words[1]), b = Touchable(words[2]);
			if (a == null || b == null)
				continue;
			string message = words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
			a.SendMessage(message, b.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
			b.SendMessage(message, a.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
			break;
		case "click" when words.Length == 2:
			GameObject clicked = Touchable(words[1]);
			if (clicked == null)
				continue;
			clicked.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			break;
		case "press" when words.Length > 1:
			// Taken from the raw line so that captions with spaces survive: Substring(6) drops
			// "press" and one separator, and Trim removes any further spaces.
			string caption = line.Trim().Substring(6).Trim();
			var button = GUI.controls.FirstOrDefault(c => c.isButton && c.text == caption);
			// FirstOrDefault on a value tuple gives the default tuple, whose text is null, when no
			// button matches.
			if (button.text == null)
			{
				Console.WriteLine("No button \"" + caption + "\" on screen.");
				continue;
			}
			// One pixel inside the button's corner, so Rect.Contains holds. The next frame's OnGUI
			// consumes the click, and Engine.Frame clears it afterwards, so a press lasts one
			// frame.
			GUI.click = new Vector2(button.position.x + 1, button.position.y + 1);
			break;
		case "show" when words.Length == 2:
			GameObject shown = Find(words[1]);
			if (shown != null)
				Console.WriteLine(shown.name + ": position " + shown.transform.position + ", rotation " + shown.transform.rotation + ", " + (shown.activeInHierarchy ? "active" : "inactive"));
			continue;
		default:
			// Also reached by a known word whose guard fails, such as "wait abc" or "click" with
			// no name.
			Console.WriteLine("Unknown command: " + line.Trim());
			continue;
	}
	for (int i = 0; i < frames; i++)
		Frame();
}

void Frame()
{
	Engine.Frame(step);
	// LoadLevel only records the request, and the scene is rebuilt here after the whole frame, so
	// the new level's behaviours first start on the next frame.
	if (Application.isLoadingLevel)
		Load(Application.loadedLevelName != null ? Array.IndexOf(levels, Application.loadedLevelName) : Application.loadedLevel);
	// The first object with a message component is the board. Its text counts as shown only while
	// its renderer is enabled, with line breaks flattened to spaces.
	message shownBy = Engine.objects.Select(o => o.GetComponent<message>()).FirstOrDefault(m => m != null);
	string text = shownBy != null && shownBy.renderer.enabled ? shownBy.gameObject.GetComponentInChildren<TextMesh>().text.Replace("\n", " ").Trim() : "";
	// Empty text is stored but not printed, so the same message shown again after a gap prints
	// again.
	if (text != shownMessage && text != "")
		Console.WriteLine("Message: " + text);
	shownMessage = text;
	// Buttons appear in brackets and labels bare, two spaces apart, for example "excavator -
	// inactive  [Activate Tool]".
	string gui = string.Join("  ", GUI.controls.Select(c => c.isButton ? "[" + c.text + "]" : c.text));
	if (gui != shownGui && gui != "")
		Console.WriteLine("GUI: " + gui);
	shownGui = gui;
}

GameObject Find(string name)
{
	GameObject found = Engine.objects.FirstOrDefault(o => o.name == name);
	if (found == null)
		Console.WriteLine("No object named " + name + ".");
	return found;
}

// Physics and the mouse reach only active objects with a Collider.
GameObject Touchable(string name)
{
	GameObject found = Find(name);
	// activeInHierarchy also fails when any parent is inactive, so a cube inside a task that is
	// still off cannot be touched.
	if (found != null && !(found.activeInHierarchy && found.GetComponent<Collider>() != null))
	{
		Console.WriteLine(name + " is not active or has no collider.");
		return null;
	}
	return found;
}

void Load(int level)
{
	// Clearing also resets isLoadingLevel, so Frame acts on a request only once.
	Engine.Clear();
	Application.loadedLevel = level;
	Application.loadedLevelName = levels[level];
	Console.WriteLine("Level " + level + ": " + levels[level]);
	if (level == 0)
		Make("intro").AddComponent<WaitScript>();
	else if (level == 1)
		Splash();
	else
		Training();
}

// Each new GameObject adds itself to Engine.objects, so what Make creates lives until the next
// Clear. The coordinates are world positions, also for children.
GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true, float x = 0, float y = 0, float z = 0)
{
	GameObject made = new GameObject(name);
	made.tag = tag;
	made.SetActive(active);
	made.transform.parent = parent?.transform;
	made.transform.position = new Vector3(x, y, z);
	return made;
}

// A Collider is what Touchable checks, so only objects passed through here can be entered, exited
// or clicked.
GameObject Touch(GameObject made)
{
	made.AddComponent<Collider>();
	return made;
}

GameObject Cube(string name, GameObject parent = null, bool active = true) => Touch(Make(name, parent, "Collectable", active, 10, 0, 10));

void Splash()
{
	// After 3 seconds or a click, the splash asks for "Training" by name, which Frame maps to
	// index 2.
	splashscreen splash = Touch(Make("splash")).AddComponent<splashscreen>();
	splash.time = 3;
	splash.mainMenuScene = "Training";
}

void Training()
{
	GameObject bot = Touch(Make("bot", tag: "Bot", x: 50, z: 50));
	bot.AddComponent<Status>();
	bot.AddComponent<power>();
	bot.AddComponent<MiningLogic>();
	bot.AddComponent<BotController>().player = bot;
	// The tools hang under the bot, and the bucket hangs under the excavator, so switching the
	// excavator on sets the bucket's TerrainMiner mining.
	GameObject excavator = Tool("excavator", bot, "Excavator");
	Touch(Make("bucket", excavator, x: 50, z: 52)).AddComponent<TerrainMiner>();
	Tool("container", bot, "Container");

	// Frame reads the board's Renderer and the TextMesh of its child, so messages print only with
	// both in place.
	GameObject messageBoard = Make("message");
	messageBoard.AddComponent<Renderer>();
	messageBoard.AddComponent<message>().timeOut = 4;
	GameObject messageText = Make("messageText", messageBoard);
	messageText.AddComponent<Renderer>();
	messageText.AddComponent<TextMesh>();

	GameObject hud = Make("HUD");
	GameObject powerLevelText = Make("powerLevelText", hud, active: false);
	GameObject bucketFill = Make("bucketFill", hud, active: false);
	GameObject totalDumped = Make("totalDumped", hud, active: false);
	GameObject retryButton = Touch(Make("retryButton"));
	retryButton.AddComponent<Renderer>();
	Camera secondaryCamera = Make("secondaryCamera", y: 50).AddComponent<Camera>();
	GameObject ambient = Make("ambient");
	ambient.AddComponent<AudioListener>();

	GameObject terrain = Touch(Make("terrain", tag: "Terrain"));
	// 101 height points over 100 units give one point per world unit: an object at x 50 maps to
	// index round(50 / 100 * 100) = 50.
	terrain.AddComponent<Terrain>().terrainData = new TerrainData { heightmapResolution = 101, size = new Vector3(100, 20, 100) };
	terrain.AddComponent<TerrainModifier>();
	GameObject terrainMeasureMin = Make("terrainMeasureMin");
	GameObject terrainMeasureMax = Make("terrainMeasureMax", x: 100, z: 100);
	Touch(Make("rock", x: 50, z: 52));

	GameObject[] tasks = { Make("firstTask"), Make("secondTask", active: false), Make("simplePowerTask", active: false),
		Make("thirdTask", active: false), Make("miningPowerTask", active: false), Make("miniGame", active: false) };

	FirstTask first = tasks[0].AddComponent<FirstTask>();
	tasks[0].AddComponent<AudioSource>();
	first.firstObject = Cube("cube1");
	first.returnObject = Cube("cube2", active: false);
	first.nextTask = tasks[1];
	first.message = messageBoard;
	first.retryButton = retryButton;
	first.secondaryCamera = secondaryCamera;

	SecondTask second = tasks[1].AddComponent<SecondTask>();
	Cube("cube3", tasks[1]);
	Cube("cube4", tasks[1]);
	second.nextTask = tasks[2];
	second.message = messageBoard;

	simplePowerTask simplePower = tasks[2].AddComponent<simplePowerTask>();
	Cube("cube5", tasks[2]);
	Cube("cube6", tasks[2]);
	simplePower.powerLevelText = powerLevelText;
	simplePower.initPowerLevel = 30;
	simplePower.player = bot;
	simplePower.nextTask = tasks[3];
	simplePower.message = messageBoard;

	thirdTask third = tasks[3].AddComponent<thirdTask>();
	third.miningZone = Touch(Make("miningZone1", tag: "MiningZone", active: false));
	third.dumpingZone = Touch(Make("dumpingZone1", tag: "DumpingZone", active: false));
	third.player = bot;
	third.minimumBucketToCont = 2;
	third.minimumDumpToCont = 2;
	third.minimumDumpToFinish = 4;
	third.message = messageBoard;
	third.nextTask = tasks[4];
	third.bucketFill = bucketFill;
	third.totalDumped = totalDumped;

	miningPowerTask miningPower = tasks[4].AddComponent<miningPowerTask>();
	Touch(Make("miningZone2", tasks[4], "MiningZone"));
	Touch(Make("dumpingZone2", tasks[4], "DumpingZone"));
	miningPower.initPowerLevel = 30;
	miningPower.player = bot;
	miningPower.minimumDumpToFinish = 3;
	miningPower.nextTask = tasks[5];
	miningPower.message = messageBoard;

	miniGame game = tasks[5].AddComponent<miniGame>();
	game.initPowerLevel = 15;
	game.player = bot;
	game.message = messageBoard;
	game.terrainMeasureMin = terrainMeasureMin;
	game.terrainMeasureMax = terrainMeasureMax;
	game.zoneStayTime = 10;
	game.miningZone = Zone("miningZone3", tasks[5], "MiningZone", game.zoneStayTime);
	game.dumpingZone = Zone("dumpingZone3", tasks[5], "DumpingZone", game.zoneStayTime);
	game.collectables = new[] { Cube("cube7", tasks[5]), Cube("cube8", tasks[5]) };
	game.powerPerCollectable = 5;
	game.retryButton = retryButton;
	game.ambient = ambient;
	game.secondaryCamera = secondaryCamera;
	retryButton.AddComponent<RetryTask>().task = tasks[5];

	UISize ui = Make("UISize").AddComponent<UISize>();
	ui.backButton = Make("backButton");
	ui.buttonBackground = Make("buttonBackground");
	ui.HUD = hud;
	ui.messageScreen = messageBoard;
	ui.renderCamera = Make("uiCamera", z: -10).AddComponent<Camera>();
	ui.originalScreen = 800;

	Make("asteroid1", x: -300, z: 6000).AddComponent<astriod_movemnt1>();
	Make("asteroid2", x: 300, z: 12000).AddComponent<astroid_movement2>();
	AnimateTo animated = Make("animated").AddComponent<AnimateTo>();
	animated.targetObject = Make("animationTarget", x: 2, z: 2);
	animated.speed = 1;
	animated.loop = true;
	Make("lookAtCamera", y: 10).AddComponent<LookAt>().objectToLookAt = bot;
}

GameObject Tool(string name, GameObject bot, string kind)
{
	GameObject tool = Make(name, bot, "MultiTag");
	tool.AddComponent<MultiTag>().Tags = new[] { "Tool", kind };
	tool.AddComponent<SimpleToolController>();
	return tool;
}

GameObject Zone(string name, GameObject parent, string tag, float stayTime)
{
	zoneShrink shrink = Touch(Make(name, parent, tag)).AddComponent<zoneShrink>();
	shrink.timer = stayTime;
	shrink.heightAboveTerrain = 2;
	return shrink.gameObject;
}
