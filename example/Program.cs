// The start: builds the scene as level 0 and plays the engine's part, running frames from typed commands.
using System;
using System.Linq;
using UnityEngine;

Game.Start ();
Console.WriteLine (Game.Status ());
string line;
while (!Application.quit && (line = Console.ReadLine ()) != null) Console.WriteLine (Game.Run (line));

/// <summary>
/// Holds the scene setup and the command runner; everything it touches lives in the engine's static
/// lists, so each call to Start rebuilds the scene from scratch.
/// </summary>
public static class Game {

	/// <summary>
	/// Counts frames run by Run commands only; Status turns it into seconds as frames * Time.step,
	/// so 32 frames show as 1.00s whatever Time.timeScale is.
	/// </summary>
	static int frames;

	/// <summary>
	/// Each call appends Level to Engine.levels again, but Load (0) always runs the first entry;
	/// the extra Frame gives every object its Start and first Update before any command.
	/// </summary>
	public static void Start () {
		Engine.levels.Add (Level);
		Engine.Load (0);
		Engine.Frame ();
	}

	/// <summary>
	/// The parent is set before the position, so y is a world height that the position setter turns
	/// into a local offset. Only a width above zero adds a trigger box, so the default 0 gives an
	/// object with no collider.
	/// </summary>
	static GameObject Make (string name, float y = 0, Transform parent = null, string tag = "Untagged", float width = 0, float height = 0) {
		var o = new GameObject (name) { tag = tag };
		o.AddComponent<SpriteRenderer> ();
		o.transform.parent = parent;
		o.transform.position = new Vector3 (0, y, 0);
		if (width > 0) o.AddComponent<Collider2D> ().size = new Vector3 (width, height, 0);
		return o;
	}

	/// <summary>
	/// Taking the template out of Engine.objects keeps it from updating, colliding or being found
	/// by name; clones from Instantiate join the list through the GameObject constructor.
	/// </summary>
	static GameObject Prefab (string name, string tag, float size, float destroyTime) {
		var o = Make (name, 0, null, tag, size, size);
		o.AddComponent<ObjectDestroyer> ().DestroyTime = destroyTime;
		Engine.objects.Remove (o);
		return o;
	}

	static GameObject Obstacle (string name, float size) {
		// The tag is the lower-cased name, so Box, Sign and Wall get the tags box, sign and wall.
		var o = Prefab (name, name.ToLower (), size, 20);
		o.GetComponent<SpriteRenderer> ().sprite = new Sprite { name = name };
		var killer = o.AddComponent<ObjectKiller> ();
		killer.DeadTexture = new Sprite { name = name + "Wreck" };
		killer.ObjTag = "Untagged";
		return o;
	}

	// What a Unity scene file would hold: the tank heading for -y on the road tile at 0, with the tile it passed at +24.
	static void Level () {
		var tank = Make ("Tank", 0, null, "Player", 1, 2);
		var controller = tank.AddComponent<TankController> ();
		controller.ForwardSpeed = -2;
		// At -0.9 the muzzle sits just inside the front edge of the tank's 2-unit-tall box, on the
		// -y side it drives toward.
		controller.Muzzle = Make ("Muzzle", -0.9f, tank.transform).transform;
		controller.ReadyToFire = Make ("Indicator", 0, tank.transform).GetComponent<SpriteRenderer> ();
		controller.Bullet = Prefab ("Bullet", "bullet", 0.3f, 3);
		controller.Bullet.AddComponent<BulletObject> ();
		controller.Over = Make ("Over");
		controller.Over.AddComponent<GameOverScreen> ();
		// Set directly rather than through SetActive, so the screen is not woken here; Load's Wake
		// skips inactive objects until something activates it.
		controller.Over.activeSelf = false;

		var score = Make ("ScoreManager").AddComponent<ScoreManager> ();
		score.DText = Make ("Score", 0, score.transform).AddComponent<TextMesh> ();
		score.BestText = Make ("Best", 0, score.transform).AddComponent<TextMesh> ();

		// As a child of the tank the spawner keeps 12 units ahead of it, turning with it as it
		// steers.
		var spawner = Make ("Spawner", -12, tank.transform).AddComponent<Spawner> ();
		spawner.Box = Obstacle ("Box", 1);
		spawner.Sign = Obstacle ("Sign", 0.5f);
		spawner.Wall = Obstacle ("Wall", 3);
		spawner.Tank = Prefab ("Enemy", "tank", 1.5f, 20);
		spawner.Tank.AddComponent<Animator> ();
		var hit = spawner.Tank.AddComponent<CollisionOnObjects> ();
		hit.ScoreManager = score;
		// Size 0 gives the explosion prefab no collider, so it never sends or receives trigger
		// messages.
		hit.Blow = Prefab ("Blow", "Untagged", 0, 1);

		Make ("Camera").AddComponent<CamController> ().TankY = tank.transform;
		var background = Make ("Background").AddComponent<BackgroundChanger> ();
		background.Green = new Sprite { name = "Green" };
		background.Yellow = new Sprite { name = "Yellow" };
		// The 24-unit tiles centred on 0 and 24 meet edge to edge at y = 12; their boxes do not
		// overlap, because 24 * 2 < 24 + 24 is false, so they send no triggers to each other.
		var road = Make ("Road", 0, null, "Untagged", 10, 24);
		var passed = Make ("Road2", 24, null, "Untagged", 10, 24);
		road.AddComponent<BackgroundRespawner> ();
		passed.AddComponent<BackgroundRespawner> ();
		background.Renderer1 = road.GetComponent<SpriteRenderer> ();
		background.Renderer2 = passed.GetComponent<SpriteRenderer> ();

		var bar = Make ("HealthBar").AddComponent<HealthBar> ();
		bar.Inside = new Texture { name = "Inside" };
		bar.Outline = new Texture { name = "Outline" };
		bar.TankController = controller;
		bar.ScoreManager = score;

		var controllers = Make ("Controllers");
		// The on-screen buttons start hidden, and their children with them, because
		// activeInHierarchy checks every parent.
		controllers.activeSelf = false;
		Make ("Fire", 0, controllers.transform).AddComponent<FireButton> ().TankController = controller;
		var left = Make ("Left", 0, controllers.transform).AddComponent<LeftButton> ();
		left.Left = true;
		left.Player = tank;
		// The right button is the same component left with its Left flag at its default.
		Make ("Right", 0, controllers.transform).AddComponent<LeftButton> ().Player = tank;

		var dev = Make ("Dev");
		var play = Make ("Play", 0, dev.transform).AddComponent<PlayButton> ();
		play.Dev = dev;
		play.Controllers = controllers;
		Make ("Quit", 0, dev.transform).AddComponent<QuitButton> ();
	}

	// Runs one command: click [NAME], drag NAME SECONDS, key NAME, steer -1|1 SECONDS or wait SECONDS.
	public static string Run (string command) {
		// Two empty words are appended so words[1] and words[2] always exist; a bare "click"
		// becomes ["click", "", ""], and Find ("") finds no object, so no mouse message is sent.
		var words = command.Split (' ', StringSplitOptions.RemoveEmptyEntries).Concat (new[] { "", "" }).ToArray ();
		var target = Engine.Find (words[1]);
		var mouse = words[0] is "click" or "drag";
		// Without a time the command runs one step; a failed parse still leaves known false, so
		// the overwritten value is never used.
		float seconds = Time.step, axis = 0;
		var known = words[0] switch {
			"click" or "key" => true,
			"wait" => float.TryParse (words[1], out seconds),
			"drag" => float.TryParse (words[2], out seconds),
			"steer" => float.TryParse (words[1], out axis) && float.TryParse (words[2], out seconds),
			_ => false
		};
		if (!known) return "unknown command: " + command;
		Input.mouseDown = Input.mouseHeld = mouse;
		Input.keyDown = words[0] == "key" ? words[1] : null;
		Input.horizontal = axis;
		// The number of frames is seconds / step rounded, so "wait 1" runs 32 frames and "drag
		// Fire 0.01" rounds 0.32 down to none.
		for (int i = 0; i < Math.Round (seconds / Time.step); i++, frames++) {
			Engine.Frame (target, words[0] == "click" ? "OnMouseDown" : "OnMouseDrag");
			// A press or key lasts only the first frame, while mouseHeld stays set for the whole
			// command.
			Input.mouseDown = false;
			Input.keyDown = null;
		}
		Input.mouseHeld = false;
		Input.horizontal = 0;
		return Status ();
	}

	public static string Status () {
		var tank = Engine.Find ("Tank").GetComponent<TankController> ();
		var score = Engine.Find ("ScoreManager").GetComponent<ScoreManager> ();
		var p = tank.transform.position;
		// Lists only visible root objects, by sprite name or by name without "(Clone)", with the y
		// position added for objects that have a trigger box.
		var seen = Engine.objects.Where (o => o.transform.parent == null && o.activeInHierarchy)
			.Select (o => (o.GetComponent<SpriteRenderer> ().sprite?.name ?? o.name.Replace ("(Clone)", "")) + (o.GetComponent<Collider2D> () == null ? "" : $"@{o.transform.position.y:0.0}"));
		// DeltaAngle maps the 0 to 360 angle into -180 to 180, so 350 degrees shows as a heading
		// of -10.
		return $"{frames * Time.step:0.00}s tank ({p.x:0.00}, {p.y:0.00}, {p.z:0}) heading {Mathf.DeltaAngle (0, tank.transform.eulerAngles.z):0} speed {tank.ForwardSpeed:0.00} health {tank.Health:0}"
			+ $" | fire {tank.ReadyToFire.color.name} | drew {string.Join (", ", GUI.drawn.Select (d => d.what + " " + d.rect.width))}"
			+ $" | {score.DText.text} {score.BestText.text} | {string.Join (" ", seen)}";
	}
}
