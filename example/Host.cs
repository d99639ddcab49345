// The console host: does the engine's part for the game's scripts. It builds each scene's objects
// in code, calls the scripts' messages frame by frame, and takes one command a line from standard
// input (see README.md).
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public class Host {
	public bool quit;

	public static void Main() {
		Host host = new Host();
		string line;
		while (!host.quit && (line = Console.ReadLine()) != null) {
			try {
				host.Execute(line);
			} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				Console.WriteLine("bad command: " + e.Message);
			}
		}
	}

	/// <summary>
	/// A new run: the engine's state as at start, empty PlayerPrefs, and the title scene loaded.
	/// </summary>
	public Host() {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		PlayerPrefs.DeleteAll();
		GUI.drawn.Clear();
		Time.time = 0;
		Screen.width = 480;
		Screen.height = 800;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.systemLanguage = SystemLanguage.English;
		Application.levelToLoad = null;
		Application.quitRequested = false;
		Input.mousePosition = Vector3.zero;
		ClearInput();
		Load("startmenu");
	}

	public void Execute(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		Console.WriteLine("> " + string.Join(" ", words));
		switch (words[0]) {
		case "load":
			Load(words[1]);
			break;
		case "platform":
			Application.platform = Enum.Parse<RuntimePlatform>(words[1]);
			break;
		case "language":
			Application.systemLanguage = Enum.Parse<SystemLanguage>(words[1]);
			break;
		case "screen":
			Screen.width = int.Parse(words[1]);
			Screen.height = int.Parse(words[2]);
			break;
		case "add":
			Add(words[1], words[2], new Vector3(float.Parse(words[3]), float.Parse(words[4]), float.Parse(words[5])));
			break;
		case "pointer":
			Pointer(words);
			break;
		case "click":
			Pointer(words);
			Input.mouseButtonDown = true;
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
				Input.touches = new Touch[] { new Touch { position = Input.mousePosition } };
			Frame();
			break;
		case "key":
			Input.keyDown = Enum.Parse<KeyCode>(words[1]);
			Frame();
			break;
		case "button":
			Input.buttonDown = words[1];
			Frame();
			break;
		case "frames":
			for (int i = int.Parse(words[1]); i > 0 && !quit; i--) Frame();
			break;
		case "touch":
			Contact(words, "OnCollisionStay");
			break;
		case "enter":
			Contact(words, "OnTriggerStay");
			break;
		case "show":
			Show(words[1]);
			break;
		case "gui":
			foreach (string drawn in GUI.drawn) Console.WriteLine(drawn);
			break;
		case "state":
			Console.WriteLine("s_mode " + mainCameraScript.s_mode + " degree " + mainCameraScript.degree.ToString("F2") + " power_rate " + mainCameraScript.power_rate.ToString("F2"));
			Console.WriteLine("now_stage " + startMenu.now_stage + " now_sub_stage " + startMenu.now_sub_stage + " clear_num " + stageSelect.clear_num);
			Console.WriteLine("stage1 " + PlayerPrefs.GetInt("stage1") + " sound_off_flag " + PlayerPrefs.GetInt("sound_off_flag"));
			break;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			break;
		}
	}

	/// <summary>
	/// One frame: FixedUpdate, Update and one OnGUI pass on every live script, then what the
	/// scripts asked of the application.
	/// </summary>
	void Frame() {
		Time.time += Time.deltaTime;
		Broadcast("FixedUpdate");
		Broadcast("Update");
		GUI.drawn.Clear();
		Broadcast("OnGUI");
		ClearInput();
		if (Application.quitRequested) {
			Console.WriteLine("quit");
			quit = true;
		} else if (Application.levelToLoad != null) {
			string scene = Application.levelToLoad;
			Application.levelToLoad = null;
			Load(scene);
		}
	}

	/// <summary>
	/// X, Y from the top-left, as GUI rects print; Input.mousePosition counts from the bottom-left.
	/// </summary>
	static void Pointer(string[] words) {
		Input.mousePosition = new Vector3(float.Parse(words[1]), Screen.height - float.Parse(words[2]), 0);
	}

	static void ClearInput() {
		Input.mouseButtonDown = false;
		Input.buttonDown = null;
		Input.keyDown = null;
		Input.touches = new Touch[0];
	}

	static void Broadcast(string message) {
		foreach (GameObject gameObject in GameObject.scene.ToArray()) Send(gameObject, message);
	}

	/// <summary>
	/// Calls the message on each script of the object by its name, public or not, as Unity does; an
	/// exception is written out and the frame goes on.
	/// </summary>
	static void Send(GameObject gameObject, string message, params object[] args) {
		foreach (Component script in gameObject.GetComponents(typeof(MonoBehaviour))) {
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || !gameObject) continue;
			try {
				method.Invoke(script, args.Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}
	}

	static void Load(string scene) {
		int stage;
		bool isStage = scene.StartsWith("stage0") && int.TryParse(scene.Substring(6), out stage) && stage >= 101 && stage <= 225;
		if (scene != "startmenu" && scene != "stageselect" && !isStage) {
			Console.WriteLine("scene " + scene + " can't be loaded: it is not in the build");
			return;
		}
		foreach (GameObject gameObject in GameObject.scene.ToArray()) UnityEngine.Object.Destroy(gameObject);
		Application.loadedLevelName = scene;
		Console.WriteLine("scene " + scene);
		if (scene == "startmenu") {
			GameObject menu = new GameObject("menu");
			menu.AddComponent<startMenu>().backdrop = new Texture2D(1, 1);
			menu.AddComponent<CallJavaCode>();
		} else if (scene == "stageselect") {
			GameObject select = new GameObject("select");
			select.AddComponent<stageSelect>().backdrop = new Texture2D(1, 1);
			select.AddComponent<CallJavaCode>();
		} else {
			BuildStage();
		}
		Broadcast("Awake");
		Broadcast("Start");
	}

	/// <summary>
	/// The world lies in the x-z plane, seen from above by the main camera, with the ball low on the
	/// screen and the hole above it. The overlay lies in the x-y plane about the origin, in front of
	/// the UI camera, with nothing of the world between them.
	/// </summary>
	static void BuildStage() {
		GameObject main = Make("mainCamera", null, new Vector3(0, 100, 0));
		main.transform.rotation = Quaternion.Euler(90, 180, 0);
		main.AddComponent<Camera>();
		main.AddComponent<AudioSource>();
		mainCameraScript script = main.AddComponent<mainCameraScript>();
		script.powerYellowBarImage = new Texture2D(1, 1);
		script.style_stage_clear = "stage_clear";
		script.style_stage_failed = "stage_failed";

		GameObject ball = Make("ball", "ObjBall", new Vector3(0, 0, 200));
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<Collider>();
		Make("arrow", "ObjArrow", new Vector3(0, 0, 200)).AddComponent<Rigidbody>();
		GameObject hole = Make("remover_holl", null, new Vector3(0, 0, -100));
		hole.AddComponent<remover_clear>();
		hole.AddComponent<CallJavaCode>();
		hole.AddComponent<Collider>();
		GameObject outside = Make("remover", null, new Vector3(0, -50, 300));
		outside.AddComponent<remover>();
		outside.AddComponent<Collider>();

		GameObject ui = Make("uiCamera", null, new Vector3(0, 0, -10));
		ui.AddComponent<NGUI_Controller>().myCamera = ui.AddComponent<Camera>();
		foreach (string tag in new[] { "LblStageNum", "LblPower", "LblDegreeTitle", "LblDegree" })
			Make(tag, tag, Vector3.zero).AddComponent<UILabel>();
		foreach (string button in new[] { "BtnHint", "BtnMenu", "BtnRetry", "BtnShot", "BtnNext", "BtnShare" })
			Make(button, null, Vector3.zero).AddComponent<Collider>();
		foreach (string part in new[] { "PowerBar", "Label100", "Label75", "Label50", "Label25", "HalfDarkBG" })
			Make(part, null, Vector3.zero);
		Make("Hint1", null, Vector3.zero).AddComponent<UISprite>();
	}

	static GameObject Make(string name, string tag, Vector3 position) {
		GameObject gameObject = new GameObject(name);
		gameObject.tag = tag;
		gameObject.transform.position = position;
		return gameObject;
	}

	/// <summary>
	/// An obstacle as a stage scene holds it, hanging in place until its script turns gravity on.
	/// </summary>
	static void Add(string script, string name, Vector3 position) {
		Type type = typeof(mainCameraScript).Assembly.GetType(script);
		if (type == null) {
			Console.WriteLine("no script " + script);
			return;
		}
		GameObject obstacle = Make(name, null, position);
		obstacle.AddComponent<Collider>();
		obstacle.AddComponent<Rigidbody>().useGravity = false;
		obstacle.AddComponent(type);
		Send(obstacle, "Awake");
		Send(obstacle, "Start");
	}

	static GameObject Find(string name) {
		GameObject gameObject = GameObject.Find(name);
		if (!gameObject) Console.WriteLine(name + " is not in the scene");
		return gameObject;
	}

	/// <summary>
	/// The engine's part when two objects meet: the first one's scripts hear of the second's collider.
	/// </summary>
	void Contact(string[] words, string message) {
		GameObject obj = Find(words[1]), other = Find(words[2]);
		if (!obj || !other) return;
		Collider collider = (Collider)other.GetComponent(typeof(Collider));
		Send(obj, message, message == "OnTriggerStay" ? (object)collider : new Collision { collider = collider });
		Frame();
	}

	static void Show(string name) {
		GameObject gameObject = Find(name);
		if (!gameObject) return;
		Transform transform = gameObject.transform;
		string line = name + " position " + transform.position + " rotation " + transform.rotation + " scale " + transform.localScale;
		Rigidbody body = gameObject.rigidbody;
		if (body) line += " velocity " + body.velocity + " useGravity " + body.useGravity;
		UILabel label = (UILabel)gameObject.GetComponent(typeof(UILabel));
		if (label) line += " text \"" + label.text + "\"";
		UISprite sprite = (UISprite)gameObject.GetComponent(typeof(UISprite));
		if (sprite) line += " sprite " + sprite.spriteName;
		AudioSource audio = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
		if (audio) line += " volume " + audio.volume + " playing " + audio.isPlaying;
		Console.WriteLine(line);
	}
}
