// A plain stand-in for the Unity engine: the small types the scripts use.
using System.Collections.Generic;

namespace UnityEngine;

public record struct Vector3 (float x, float y, float z) {
	public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator * (Vector3 a, float d) => new (a.x * d, a.y * d, a.z * d);
}

public struct Quaternion {
	public float z, w;
	public static Quaternion identity => new () { w = 1 };
}

public record struct Rect (float x, float y, float width, float height);

public record struct Color (string name) {
	public static readonly Color red = new ("red"), green = new ("green"), white = new ("white"), grey = new ("grey");
}

public class Sprite : Object { }

public class Texture : Object { }

public class GUIStyle { }

public class SpriteRenderer : Component {
	public Sprite sprite;
	public bool enabled = true;
	public Color color = Color.white;
}

public class TextMesh : Component {
	public string text;
}

public class Animator : Component {
	public string state;
	public void Play (string stateName) => state = stateName;
}

// A trigger box of this size about the object's position.
public class Collider2D : Component {
	public Vector3 size;
}

public static class Mathf {
	public static float DeltaAngle (float current, float target) => ((target - current) % 360 + 540) % 360 - 180;
}

public static class Screen {
	/// <summary>
	/// Fixed at 800 here, where Unity reports the real screen width.
	/// </summary>
	public static int width = 800;
}

public static class GUI {
	public static List<(Rect rect, string what)> drawn = new ();
	public static void DrawTexture (Rect position, Texture image) => drawn.Add ((position, image.name));
	public static void Label (Rect position, string text, GUIStyle style) => drawn.Add ((position, text));
}

public static class Random {
	public static System.Random source = new ();
	public static int Range (int min, int max) => source.Next (min, max);
}

public static class Time {
	public static float step = 1f / 32, timeScale = 1;
	/// <summary>
	/// One frame always lasts 1/32 s times timeScale, whereas Unity's deltaTime is the measured
	/// frame time.
	/// </summary>
	public static float deltaTime => step * timeScale;
}

public static class Input {
	public static bool mouseDown, mouseHeld;
	public static float horizontal;
	public static string keyDown;
	public static bool GetMouseButtonDown (int button) => mouseDown;
	public static bool GetMouseButton (int button) => mouseHeld;
	public static float GetAxis (string axisName) => horizontal;
	public static bool GetKeyDown (string name) => name == keyDown;
}

public static class Application {
	public static bool quit;
	public static void LoadLevel (int index) => Engine.pending = index;
	public static void Quit () => quit = true;
}

public static class PlayerPrefs {
	/// <summary>
	/// Values live only in memory for the process, unlike Unity, which saves them between runs.
	/// </summary>
	static Dictionary<string, object> values = new ();
	public static int GetInt (string key) => values.TryGetValue (key, out var value) ? (int)value : 0;
	public static void SetInt (string key, int value) => values[key] = value;
	public static void SetString (string key, string value) => values[key] = value;
}

public class WaitForSeconds (float seconds) {
	public float seconds = seconds;
}
