// Stand-in for the Unity engine, which is not rebuilt here: only the members that the menu
// scripts, the example and the tests call. There is no renderer, no sound and no scene loading:
// components hold their values, Application records what it was asked, PlayerPrefs keeps its
// values in memory, and the host (example/) sets Time and calls Awake, Start and Update.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in the engine, an object tests false once it has been destroyed.
		public static implicit operator bool(Object o) {return !ReferenceEquals(o, null) && !o.destroyed;}

		public static void Destroy(Object o) {
			o.destroyed = true;
			if (o is GameObject) {foreach (Component c in ((GameObject)o).components) {c.destroyed = true;}}
		}

		// Copies the game object of the original component with each of its components, and
		// returns the copy's component of the original's type.
		public static Object Instantiate(Object original) {
			GameObject source = ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.components.Clear();
			foreach (Component c in source.components) {
				Component k = (Component)c.MemberwiseClone(); k.gameObject = copy; copy.components.Add(k);
			}
			return copy.GetComponent(original.GetType());
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public GameObject(string name, params Type[] types) {
			this.name = name;
			components.Add(new Transform());
			foreach (Type t in types) {components.Add((Component)Activator.CreateInstance(t));}
			foreach (Component c in components) {c.gameObject = this;}
		}

		public Transform transform {get {return (Transform)GetComponent(typeof(Transform));}}

		public Component GetComponent(Type type) {
			foreach (Component c in components) {if (type.IsInstanceOfType(c)) {return c;}}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform {get {return gameObject.transform;}}
		public GUITexture guiTexture {get {return (GUITexture)GetComponent(typeof(GUITexture));}}
		public Camera camera {get {return (Camera)GetComponent(typeof(Camera));}}
		public Component GetComponent(Type type) {return gameObject.GetComponent(type);}
	}

	public class Behaviour : Component {public bool enabled = true;}
	public class MonoBehaviour : Behaviour {}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;
	}

	public class GUITexture : Behaviour
	{
		public Color color;
		public Texture texture;
	}

	public class GUIText : Behaviour {public string text = "";}
	public class Texture : Object {}
	public class Camera : Behaviour {public float fov = 60;}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying;
		public void Play() {isPlaying = true;}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) {this.r = r; this.g = g; this.b = b; this.a = a;}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) {this.x = x; this.y = y; this.z = z;}
	}

	public static class Mathf
	{
		public static float Sin(float f) {return (float)Math.Sin(f);}
	}

	// Set by the host before each frame.
	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public static class PlayerPrefs
	{
		// What is stored, by name: the host hands it on to the next scene.
		public static readonly SortedDictionary<string, object> stored = new SortedDictionary<string, object>();

		public static void SetInt(string key, int value) {stored[key] = value;}
		public static void SetFloat(string key, float value) {stored[key] = value;}
		public static int GetInt(string key, int defaultValue = 0) {object v; return stored.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;}
		public static float GetFloat(string key, float defaultValue = 0) {object v; return stored.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;}
		public static void DeleteAll() {stored.Clear();}
	}

	// Records what it was asked: the level to load (-1 for none) and whether to quit.
	public static class Application
	{
		public static int levelAsked = -1;
		public static bool quitAsked;

		public static void LoadLevel(int index) {levelAsked = index;}
		public static void Quit() {quitAsked = true;}
	}
}
