/*
 * A console driver for the game scripts: Open resets the host, sets the platform from the
 * arguments, builds the menu or the level from plain objects, then runs one 0.1 second frame so
 * enabled scripts on active objects get Start. Each input line then holds a command and an object
 * name. Commands hold Escape for a frame, advance time, send pause messages, or touch, trigger,
 * set or print the named object, and end of input sends OnApplicationQuit.
 */
using UnityEngine;

Open(args);
for (string line; (line = Console.ReadLine()) != null;)
{
	var words = line.Split(' ');
	var command = words[0];
	// All words after the command form the name, except that rpm keeps its last word as the value:
	// "rpm Wheel 30" gives name Wheel and rpm 30.
	var name = string.Join(' ', words.Skip(1).SkipLast(command == "rpm" ? 1 : 0));
	var target = Get(name);
	if (command == "escape")
	{
		Host.Frame(0.1f, KeyCode.Escape);
	}
	else if (command == "wait")
	{
		Wait(float.Parse(name));
	}
	else if (command == "pause" || command == "resume")
	{
		Host.Send("OnApplicationPause", command == "pause");
	}
	else if (target == null)
	{
		Console.WriteLine($"No object named '{name}'");
	}
	else if (command == "click")
	{
		Host.Touch(target);
	}
	else if (command == "ring" && target.activeInHierarchy)
	{
		target.SendMessage("OnTriggerEnter");
	}
	else if (command == "rpm")
	{
		target.GetComponent<WheelCollider>().rpm = float.Parse(words[^1]);
	}
	else if (command == "show")
	{
		var scripts = target.GetComponents<Behaviour>().Select(b => $", {b.GetType().Name} {(b.enabled ? "on" : "off")}");
		Console.WriteLine($"{name}: {(target.activeInHierarchy ? "active" : "hidden")}, at {target.transform.position}, turned {target.transform.eulerAngles}{string.Concat(scripts)}");
	}
}
Host.Send("OnApplicationQuit");

public partial class Program
{
	public static void Open(params string[] args)
	{
		Host.Load();
		Application.platform = args.Contains("android") ? RuntimePlatform.Android : default;
		(args.Contains("level") ? Level : (Action)Menu)();
		Host.Frame(0.1f);
	}

	/// <summary>
	/// Searches all created objects, inactive ones too, unlike GameObject.Find; the first with the
	/// name wins, or null.
	/// </summary>
	public static GameObject Get(string name) => Host.objects.Find(o => o.name == name);

	public static void Wait(float seconds)
	{
		// Runs one 0.1 second frame per tenth of a second, rounded to even: 2.5 seconds gives 25
		// frames, 0.25 gives 2, and 0.04 gives none.
		for (var frames = Math.Round(seconds * 10); frames > 0; frames--)
		{
			Host.Frame(0.1f);
		}
	}

	public static void Menu()
	{
		// The constructor sends Awake before the fields below are set, so scripts can rely on them
		// only from Start, which the frame in Open runs.
		var menu = new GameObject("Menu", typeof(AudioSource), typeof(MainMenuScript)).GetComponent<MainMenuScript>();
		menu.audioSource = menu.GetComponent<AudioSource>();
		menu.clip = new AudioClip { name = "click" };
		menu.playButton = Button("Play");
		menu.moreappsButton = Button("More Apps");
		menu.feedbackButton = Button("Feedback");
		menu.removeAds = Button("Remove Ads");
		menu.restore = Button("Restore");
		menu.exitDialog = new GameObject("Exit Dialog");
		menu.exitDialogYesButton = Button("Yes", menu.exitDialog);
		menu.exitDialogNoButton = Button("No", menu.exitDialog);
		// Hiding the dialog also hides Yes and No in the hierarchy, so touching them does nothing
		// until it is shown.
		menu.exitDialog.SetActive(false);
		var truck = new GameObject("Truck", typeof(Way_Points), typeof(MMAnimation));
		// The truck starts at the origin, so at speed 5 the first 20 unit leg takes 4 seconds of
		// scaled time.
		truck.GetComponent<Way_Points>().wayPoints = new[] { Point(0, 20), Point(20, 20) };
		var intro = truck.GetComponent<MMAnimation>();
		intro.mmCameraAnimation = Animation("Menu Camera");
		intro.truckWheelAnimation = new[] { Animation("Front Wheels"), Animation("Back Wheels") };
	}

	public static void Level()
	{
		new GameObject("Hud Camera", typeof(AudioSource), typeof(HudCameraScript)).GetComponent<HudCameraScript>().ringCollectionSound = new AudioClip { name = "ring" };
		var objectives = new GameObject("Objectives", typeof(TargetObjectives)) { tag = "Objectives" }.GetComponent<TargetObjectives>();
		objectives.totalObjectives = 2;
		objectives.levelComplete = new GameObject("Level Complete");
		objectives.levelComplete.SetActive(false);
		new GameObject("Hud");
		var wheel = new GameObject("Wheel", typeof(WheelCollider), typeof(RotateWheelsByOtherWheel));
		// Under Jeeps, hiding Jeeps also stops the wheel's scripts.
		wheel.transform.parent = new GameObject("Jeeps").transform;
		wheel.GetComponent<RotateWheelsByOtherWheel>().collider = wheel.GetComponent<WheelCollider>();
		var camera = new GameObject("Camera", typeof(Camera), typeof(Animation), typeof(PassengersView));
		// The host starts only enabled scripts, so these Start methods and their animations wait
		// until the scripts are enabled.
		camera.GetComponent<Camera>().enabled = camera.GetComponent<PassengersView>().enabled = false;
		new GameObject("Jeep", typeof(Animation), typeof(BusView)).GetComponent<BusView>().enabled = false;
		var passengers = new GameObject("Passengers", typeof(Animator), typeof(Animation), typeof(Way_Points), typeof(PickDrop));
		passengers.GetComponent<Way_Points>().wayPoints = new[] { Point(5, 0) };
		Ring("Ring", false);
		Ring("Pickup", true);
	}

	static GameObject Button(string name, GameObject parent = null)
	{
		var button = new GameObject(name, typeof(BoxCollider), typeof(DialogButton));
		button.transform.parent = parent?.transform;
		return button;
	}

	static Animation Animation(string name) => new GameObject(name, typeof(Animation)).GetComponent<Animation>();

	static Transform Point(float x, float z)
	{
		var point = new GameObject("Way Point").transform;
		point.position = new Vector3(x, 0, z);
		return point;
	}

	static void Ring(string name, bool pickUp)
	{
		var trigger = new GameObject(name, typeof(BoxCollider), typeof(RingCollisionDetection));
		trigger.transform.parent = new GameObject(name + " Gate").transform;
		var ring = trigger.GetComponent<RingCollisionDetection>();
		ring.pickDrop = ring.lastObjective = pickUp;
	}
}
