// The host example: does the editor's part (lays the scenes out) and the device's part (typed
// commands for touches and collisions), and runs the engine stand-in's frames.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Engine.Load picks a scene by its place in Engine.Scenes, so LayOut comes first; index 0 is
// Loading.
Host.LayOut();
Engine.Load(0);
// Reading stops at the end of input or once Engine.Quit is set, as Application.Quit does.
for (string line; !Engine.Quit && (line = Console.ReadLine()) != null;) Host.Run(line);

public static class Host
{
	/// The scenes in build order.
	public static void LayOut()
	{
		// Clearing first lets LayOut run again without doubling the list, as the tests do before
		// each one.
		Engine.Scenes.Clear();
		Engine.Scenes.Add(("Loading", () => new GameObject("Loading").AddComponent<Loading>()));
		Engine.Scenes.Add(("Home", () => new GameObject("Home").AddComponent<PanelController>().EPanel = Hidden("Exit panel")));
		Engine.Scenes.Add(("CarSelect", () =>
		{
			var select = new GameObject("CarSelect").AddComponent<CarController>();
			var cars = Cars(true);
			(select.C_1, select.C_2, select.C_3, select.C_4) = (cars[0], cars[1], cars[2], cars[3]);
		}));
		Engine.Scenes.Add(("Levels", () => new GameObject("Levels").AddComponent<LevelController>()));
		Engine.Scenes.Add(("GamePlay", GamePlayScene));
	}

	static void GamePlayScene()
	{
		var play = new GameObject("GamePlay").AddComponent<GamePlay>();
		play.Levels = new GameObject[31];
		play.PlayerPosition = new Vector3[31];
		play.PlayerRotation = new Quaternion[31];
		for (int i = 0; i < 31; i++)
		{
			play.Levels[i] = Hidden("Level " + i);
			play.PlayerPosition[i] = new Vector3(0, 0, 10 * i);
			play.PlayerRotation[i] = new Quaternion(0, 10 * i, 0, 0);
		}
		play.Cars = Cars(false);
		play.PPanel = Hidden("Pause panel");
		var player = new GameObject("Player");
		player.AddComponent<Rigidbody>();
		var fail = player.AddComponent<LevelFailed>();
		fail.Player = player;
		fail.timer = new GameObject("Timer").AddComponent<Text>();
		fail.FPanel = Hidden("Fail panel");
		fail.explosiveCar = Hidden("Explosion");
		play.Player = player.transform;
		// The hit command fetches this Cube's collider, so a hit in GamePlay needs it.
		new GameObject("Cube").AddComponent<BoxCollider>();
		var finish = new GameObject("Finish");
		finish.AddComponent<BoxCollider>();
		var complete = finish.AddComponent<LevelComplete>();
		complete.LcPanel = Hidden("Complete panel");
		complete.Player = player;
		var truck = new GameObject("Truck") { tag = "Danger" };
		truck.AddComponent<BoxCollider>();
		truck.AddComponent<Transformation>();
		truck.transform.rotation = Quaternion.Euler(0, 90, 0);
	}

	/// <summary>
	/// GameObject.Find skips an inactive object, and so do the engine's Awake, Start and Update.
	/// </summary>
	static GameObject Hidden(string name)
	{
		var o = new GameObject(name);
		o.SetActive(false);
		return o;
	}

	/// <summary>
	/// Car select gets the four cars visible, each with a Rotation; GamePlay gets them hidden and
	/// without one.
	/// </summary>
	static GameObject[] Cars(bool turning) => new[] { "Ferari", "Car 2", "Car 3", "Car 4" }.Select(name =>
	{
		var car = turning ? new GameObject(name) : Hidden(name);
		if (turning) car.AddComponent<Rotation>();
		return car;
	}).ToArray();

	/// 64 frames a second: 1/64 s is exact in binary, so a wait of whole seconds ends on time.
	const float Frame = 1 / 64f;

	/// One typed command; a press or a hit happens in a frame, as on the device.
	public static void Run(string line)
	{
		// An empty or blank line gives no words and returns before any frame runs.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		var active = Engine.Objects.FindAll(o => o.activeSelf);
		switch (words[0])
		{
			case "wait":
				// "wait 0.1" rounds 6.4 to 6 frames, 0.09375 s; "wait 2" is 128 frames, and no
				// extra frame follows them.
				for (int n = (int)Math.Round(float.Parse(words[1]) / Frame); n > 0; n--) Engine.Frame(Frame);
				return;
			case "look":
				foreach (var o in active)
					Console.WriteLine($"{o.name} {o.transform.position} {o.transform.rotation} {o.GetComponent<Text>()?.text}");
				return;
			case "hit":
				var target = GameObject.Find(words[1]);
				// Only an active target with an enabled collider counts; it gets OnTriggerEnter
				// with the Cube's collider, and the Player gets OnCollisionEnter naming it.
				if (target?.GetComponent<Collider>() is { enabled: true })
				{
					target.SendMessage("OnTriggerEnter", GameObject.Find("Cube").GetComponent<Collider>());
					GameObject.Find("Player")?.SendMessage("OnCollisionEnter", new Collision { gameObject = target });
				}
				break;
			default:
				// Any other word goes to every active object, "btnLevel 3" calling btnLevel(3); a
				// second word that is not an integer throws.
				foreach (var o in active) o.SendMessage(words[0], words.Length > 1 ? int.Parse(words[1]) : null);
				break;
		}
		// A scene load asked for by the command happens at the end of this frame.
		Engine.Frame(Frame);
	}
}
