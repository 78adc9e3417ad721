// Does Unity's part for the Game and End scenes. It builds the objects that each scene
// holds, feeds taps and button clicks to the scripts, runs the stand-in engine's frames and prints
// what a player would see. dotnet run --project example [-- End], one command a line on input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the Game and End scenes from text commands, building each scene's objects, wiring them to
/// GameController or EndController by reflection, and reporting what a player would see. The
/// constructor builds the first scene and registers a loader with Engine. Engine calls that loader
/// at the end of a frame, after it has dropped the old objects. Step applies one tap, click or
/// wait, runs the frame loop, then prints the loaded scenes, the visible layers, the shown buttons
/// and item boxes, the alert and the sounds that started. Loading any scene other than Game or End
/// sets leftFor, which stops the frame loop and Main's input loop.
/// </summary>
public class Host {
	/// <summary>
	/// Each name labels one AudioSource added to the controller's object, in this order, and Report
	/// prints these labels for the sources that played.
	/// </summary>
	static readonly string[] gameSounds = { "search", "wave", "getItem", "unlock", "unlock2", "doorLock", "move", "click", "crack", "drop", "shelfOpen", "screw", "camera", "closeDoor", "water", "vacance", "vacanceDark", "wirecut", "metallic", "keyChain", "karakuri", "toiletFlash" };
	static readonly string[] endSounds = { "search", "vacance", "doorClose" };
	/// <summary>
	/// These become game.item in this order, each holding a sprite loaded from "Item/" plus its
	/// name.
	/// </summary>
	static readonly string[] itemNames = { "CAMERA", "REDKEY", "BINO", "NANKIN", "NANKINPLUG", "MEMO", "LUNCH", "DRIVER", "NIPPER", "CHAIN", "CHAINPLUG", "HAMMER", "CUP", "CUPWATER", "BREAD", "DISH", "PURPLEKEY" };
	/// <summary>
	/// Each is the name of a public GameController field set to true on build; a name with no such
	/// field makes GetField return null, and the SetValue call then throws.
	/// </summary>
	static readonly string[] closedOnNewGame = { "plateS", "plateE1", "plateE2", "plateW1", "plateW2", "plateExit", "nankinLock", "doorLock", "bathroomDoorLock", "nextLock", "dishMachineLock" };

	public GameController game;
	public EndController end;
	public string leftFor; // a scene that this code doesn't hold (Info, Tips): its load ends the run

	/// <summary>
	/// Report looks up every started source here, so it can only print sources added through
	/// AddSounds.
	/// </summary>
	readonly Dictionary<AudioSource, string> soundNames = new Dictionary<AudioSource, string>();
	/// <summary>
	/// Holds the scenes loaded during the current Step and is cleared at its start, so Report
	/// prints only this step's loads.
	/// </summary>
	readonly List<string> loads = new List<string>();
	/// <summary>
	/// Report lists renderers in this order, so the order of the Layer calls sets the order of the
	/// printed lines.
	/// </summary>
	readonly List<SpriteRenderer> layers = new List<SpriteRenderer>();
	/// <summary>
	/// Each name is what a "click" command must match; press calls the controller's handler.
	/// </summary>
	readonly List<(string name, Button button, Action press)> buttons = new List<(string, Button, Action)>();
	readonly List<ItemBox> boxes = new List<ItemBox>();

	/// <summary>
	/// Engine.Clear drops the objects of any earlier Host, because the tests create several in one
	/// process.
	/// </summary>
	public Host(string scene) {
		Engine.Clear();
		Engine.sceneLoader = name => {
			loads.Add(name);
			Build(name);
		};
		Build(scene);
	}

	/// <summary>
	/// The lists and controller fields are reset because Engine.Clear has already dropped the old
	/// objects; an unknown scene leaves them empty, so Report then prints only the scene lines.
	/// </summary>
	void Build(string scene) {
		layers.Clear();
		buttons.Clear();
		boxes.Clear();
		game = null;
		end = null;
		if (scene == "Game") {
			BuildGame();
		} else if (scene == "End") {
			BuildEnd();
		} else {
			leftFor = scene;
		}
	}

	void BuildGame() {
		GameObject g = new GameObject("GameController");
		// The sounds are added first, so they are already on the object when AddComponent sends
		// Awake to the controller.
		AddSounds(g, gameSounds);
		game = g.AddComponent<GameController>();
		SceneLayers sceneLayers = new GameObject("SceneLayers").AddComponent<SceneLayers>();
		// Each public field declared on SceneLayers gets its own object named after the field, so
		// a report line starts with that field's name.
		foreach (var field in typeof(SceneLayers).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			field.SetValue(sceneLayers, Layer(field.Name));
		}
		// These fields are set after Awake has run but before the first Frame, which is when the
		// controller receives Start.
		game.currentScene = sceneLayers;
		game.fadingMask = Layer("fadingMask");
		game.animeLayer = Layer("animeLayer");
		// The alert gets an Image but no SpriteRenderer, so it never appears among the layers;
		// Report shows it only as an "alert" line.
		game.alert = new GameObject("alert").AddComponent<Scene>();
		game.alert.gameObject.AddComponent<Image>();
		game.turnRightButton = AddButton("turnRight", game, "OnTurnRightButtonClicked");
		game.turnLeftButton = AddButton("turnLeft", game, "OnTurnLeftButtonClicked");
		game.goBackButton = AddButton("goBack", game, "OnGoBackButtonClicked");
		game.informationButton = AddButton("information", game, "OnInformationButtonClicked");
		game.tipsButton = AddButton("tips", game, "OnTipsButtonClicked");
		game.leftButton = AddButton("left", game, "OnLeftButtonClicked");
		game.rightButton = AddButton("right", game, "OnRightButtonClicked");
		// Boxes item1 to item7 are buttons whose clicks call OnItemBox1Clicked through
		// OnItemBox7Clicked; the ItemBox component keeps them off Report's "buttons" line.
		for (int i = 1; i <= 7; i++) {
			ItemBox box = AddButton("item" + i, game, "OnItemBox" + i + "Clicked").gameObject.AddComponent<ItemBox>();
			boxes.Add(box);
			typeof(GameController).GetField("itemBox" + i).SetValue(game, box);
			typeof(GameController).GetField("itemBoxImage" + i).SetValue(game, new GameObject("itemBoxImage" + i).AddComponent<Image>());
		}
		game.item = itemNames.Select(n => new Item { itemName = n, itemImageSmall = Resources.Load<Sprite>("Item/" + n) }).ToArray();
		game.blankItem = new Item { itemName = "BLANK" };
		game.leftArrow = new Item { itemName = "LeftArrow" };
		game.rightArrow = new Item { itemName = "RightArrow" };
		game.ownItem = new Item[12];
		game.directionName = "FN";
		game.sceneName = game.sceneStock1 = game.sceneStock2 = game.sceneStock3 = game.sceneStock4 = "BLANK";
		foreach (string flag in closedOnNewGame) {
			typeof(GameController).GetField(flag).SetValue(game, true);
		}
	}

	void BuildEnd() {
		GameObject g = new GameObject("EndController");
		AddSounds(g, endSounds);
		end = g.AddComponent<EndController>();
		layers.Add(new GameObject("EndScene").AddComponent<SpriteRenderer>());
		end.thankYou = Layer("thankYou");
		end.copyRight = Layer("copyRight");
		end.copyRight.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("ETC/COPYRIGHT");
		end.informationButton = AddButton("information", end, "OnInformationButtonClicked");
	}

	void AddSounds(GameObject g, string[] names) {
		foreach (string name in names) {
			soundNames[g.AddComponent<AudioSource>()] = name;
		}
	}

	Scene Layer(string name) {
		GameObject g = new GameObject(name);
		layers.Add(g.AddComponent<SpriteRenderer>());
		return g.AddComponent<Scene>();
	}

	// a button whose click calls the script's method, as a Unity scene's OnClick entry does
	Button AddButton(string name, MonoBehaviour target, string method) {
		GameObject g = new GameObject(name);
		g.AddComponent<Image>();
		Button b = g.AddComponent<Button>();
		// The method is looked up by name on each press and must be public, otherwise GetMethod
		// returns null and the Invoke throws.
		buttons.Add((name, b, () => target.GetType().GetMethod(method).Invoke(target, null)));
		return b;
	}

	// runs one command, lets two seconds pass and tells what the player sees
	public string Step(string command) {
		// Both lists are cleared so the report covers only what this command caused.
		AudioSource.started.Clear();
		loads.Clear();
		// An empty command would leave w empty and throw on w[0]; Main never passes one.
		string[] w = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string said = "";
		if (w[0] == "tap") {
			Input.Tap(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture));
			// This frame is the only one in which GetMouseButtonUp answers true, because Frame
			// clears mouseUp after the Updates.
			Engine.Frame();
		} else if (w[0] == "click") {
			// An unknown name yields the default tuple, whose null button takes the "no button"
			// branch, as a hidden button does.
			var b = buttons.FirstOrDefault(x => x.name == w[1]);
			if (b.button != null && b.button.gameObject.activeSelf) {
				// The handler runs outside a frame, so anything it starts advances during the
				// Run(2f) that follows.
				b.press();
			} else {
				said = "no button " + w[1] + " shown\n";
			}
		} else if (w[0] == "wait") {
			// "wait 0" adds no frames, so it only settles for the two seconds that every command
			// gets.
			Run(float.Parse(w[1], CultureInfo.InvariantCulture));
		} else {
			said = "unknown command: " + command + "\n";
		}
		// At deltaTime 0.02, two seconds is 100 frames.
		Run(2f);
		return said + Report();
	}

	void Run(float seconds) {
		// Frames = seconds / deltaTime, rounded half to even: 2 gives 100 and 0.01 gives 0. The
		// loop stops once leftFor is set, because that scene has no objects to run.
		for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && leftFor == null; i--) {
			Engine.Frame();
		}
	}

	string Report() {
		StringBuilder s = new StringBuilder();
		foreach (string scene in loads) {
			s.AppendLine("scene " + scene);
		}
		foreach (SpriteRenderer r in layers) {
			// Alpha is capped at 1 and shown only when its two-decimal form isn't "1.00", so 0.996
			// prints no alpha; a layer with no sprite or zero alpha is left out.
			string alpha = Math.Min(r.material.color.a, 1f).ToString("0.00", CultureInfo.InvariantCulture);
			if (r.sprite != null && r.material.color.a > 0f) {
				s.AppendLine(r.gameObject.name + " " + r.sprite.name + (alpha == "1.00" ? "" : " " + alpha));
			}
		}
		if (leftFor != null) {
			return s.ToString();
		}
		s.AppendLine("buttons" + string.Concat(buttons.Where(b => b.button.gameObject.activeSelf && b.button.GetComponent<ItemBox>() == null).Select(b => " " + b.name)));
		if (boxes.Any(b => b.gameObject.activeSelf)) {
			s.AppendLine("items" + string.Concat(boxes.Select(b => b.isSelected ? " [" + b.itemName + "]" : " " + b.itemName)));
		}
		// game is null in the End scene, which has no alert.
		if (game != null && game.alert.gameObject.activeSelf) {
			s.AppendLine("alert");
		}
		if (AudioSource.started.Count > 0) {
			s.AppendLine("sounds" + string.Concat(AudioSource.started.Select(a => " " + soundNames[a])));
		}
		return s.ToString();
	}

	static void Main(string[] args) {
		// PlayerPrefs is read from and saved to this file in the working directory.
		PlayerPrefs.Open("PlayerPrefs.txt");
		Host host = new Host(args.Length > 0 ? args[0] : "Game");
		Console.Write(host.Step("wait 0"));
		string line;
		// Input stops at end of input, at "quit", or once a scene this host doesn't hold has
		// loaded.
		while (host.leftFor == null && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
			if (line.Trim().Length > 0) {
				Console.WriteLine("> " + line.Trim());
				Console.Write(host.Step(line));
			}
		}
		// Quit sends OnApplicationQuit to the behaviours and writes PlayerPrefs, so the next run
		// resumes from it.
		Engine.Quit();
	}
}
