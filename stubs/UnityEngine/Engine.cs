// A plain stand-in for the Unity engine: the host side, which loads levels and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine {

	public static List<GameObject> objects = new ();
	public static List<Action> levels = new ();
	internal static int? pending;
	static List<(MonoBehaviour owner, IEnumerator routine, float wait)> routines = new ();
	static HashSet<GameObject> awake = new (), started = new ();
	static HashSet<(Collider2D, Collider2D)> touching = new ();

	public static void Load (int level) {
		objects.Clear ();
		routines.Clear ();
		touching.Clear ();
		levels[level] ();
		Wake ();
	}

	public static GameObject Find (string name) => objects.Find (o => o.name == name);

	static List<GameObject> Active () => objects.Where (o => o.activeInHierarchy).ToList ();

	internal static void Wake () {
		foreach (var o in Active ()) {
			if (awake.Add (o)) Send (o, "Awake");
		}
	}

	static void Send (GameObject target, string message, params object[] args) {
		foreach (var b in target.components.OfType<MonoBehaviour> ().ToList ()) {
			b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (b, args);
		}
	}

	internal static void Run (MonoBehaviour owner, IEnumerator routine) {
		// Every yielded value is read as a WaitForSeconds here, whereas Unity also accepts null
		// and other yield instructions.
		if (routine.MoveNext ()) routines.Add ((owner, routine, ((WaitForSeconds)routine.Current).seconds));
	}

	// Start and Update, the mouse message, coroutines, triggers, OnGUI, then a level load asked for.
	public static void Frame (GameObject target = null, string mouseMessage = null) {
		foreach (var o in Active ().Where (objects.Contains)) {
			if (started.Add (o)) Send (o, "Start");
			Send (o, "Update");
		}
		if (Active ().Contains (target)) Send (target, mouseMessage);
		foreach (var r in routines.ToList ()) {
			routines.Remove (r);
			if (!objects.Contains (r.owner.gameObject)) continue;
			if (r.wait > Time.deltaTime) routines.Add ((r.owner, r.routine, r.wait - Time.deltaTime));
			else Run (r.owner, r.routine);
		}
		Triggers ();
		GUI.drawn.Clear ();
		foreach (var o in Active ()) Send (o, "OnGUI");
		if (pending is int level) {
			pending = null;
			Load (level);
		}
	}

	// Enter and exit messages go to the object earlier in the scene first.
	static void Triggers () {
		var boxes = Active ().Select (o => o.GetComponent<Collider2D> ()).Where (c => c != null).ToList ();
		var now = new HashSet<(Collider2D, Collider2D)> ();
		for (int i = 0; i < boxes.Count; i++) {
			for (int j = i + 1; j < boxes.Count; j++) {
				var (a, b) = (boxes[i], boxes[j]);
				var d = a.transform.position - b.transform.position;
				if (Math.Abs (d.x) * 2 < a.size.x + b.size.x && Math.Abs (d.y) * 2 < a.size.y + b.size.y) now.Add ((a, b));
			}
		}
		foreach (var (a, b) in now.Except (touching).ToList ()) Touch (a, b, "OnTriggerEnter2D");
		foreach (var (a, b) in touching.Except (now).ToList ()) {
			if (objects.Contains (a.gameObject) && objects.Contains (b.gameObject)) Touch (a, b, "OnTriggerExit2D");
		}
		touching = now;
	}

	static void Touch (Collider2D a, Collider2D b, string message) {
		Send (a.gameObject, message, b);
		Send (b.gameObject, message, a);
	}
}
