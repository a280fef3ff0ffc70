// Stand-in for the Unity engine, which these machines lack: not a rebuild, only the members that
// src/, the example and the tests call. Host is the host program's part: scenes and frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		static List<string> names = new List<string>();
		static List<Action> builders = new List<Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<GameObject> dying = new List<GameObject>();
		internal static int next_level = -1;
		internal static bool in_frame;
		internal static double now;

		// Registers a scene in build order; its builder makes the scene's objects.
		public static void Scene(string name, Action build){
			names.Add(name);
			builders.Add(build);
		}

		internal static int index(string name){
			int i = names.IndexOf(name);
			if(i < 0) throw new ArgumentException("no scene " + name);
			return i;
		}

		internal static void load(int i){
			// Unity does not load a level immediately. Here, a load asked for outside Frame
			// happens at once: the old objects go, the new scene is built and its Awake calls run
			// before LoadLevel returns.
			next_level = i;
			if(!in_frame) end_frame();
		}

		static IEnumerable<MonoBehaviour> running(){
			return Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToList();
		}

		// One frame of 0.02 s: Start, FixedUpdate, Update, coroutines, then destroys and a level load.
		public static void Frame(){
			in_frame = true;
			now += Time.deltaTime;
			foreach(MonoBehaviour b in running().Where(b => !b.started)){
				b.started = true;
				call(b, "Start");
			}
			foreach(MonoBehaviour b in running()) call(b, "FixedUpdate");
			foreach(MonoBehaviour b in running()) call(b, "Update");
			foreach(Coroutine c in routines.ToList()){
				if(c.until <= now + 1e-4) c.step();
			}
			in_frame = false;
			end_frame();
		}

		public static void Run(float seconds){
			for(int i = (int)Math.Round(seconds / 0.02); i > 0; i--) Frame();
		}

		static void end_frame(){
			while(dying.Count > 0){
				GameObject o = dying[0];
				dying.RemoveAt(0);
				destroy(o);
			}
			if(next_level < 0) return;
			foreach(GameObject o in objects.ToList()) destroy(o);
			Application.loadedLevel = next_level;
			next_level = -1;
			routines.Clear();
			builders[Application.loadedLevel]();
			// Awake runs only for enabled scripts on active objects, while Unity also calls Awake
			// on a disabled script of an active object.
			foreach(MonoBehaviour b in running()) call(b, "Awake");
		}

		static void destroy(GameObject o){
			if(o.destroyed) return;
			o.destroyed = true;
			foreach(Transform t in o.transform.children.ToList()) destroy(t.gameObject);
			foreach(MonoBehaviour b in o.components.OfType<MonoBehaviour>()) call(b, "OnDestroy");
			routines.RemoveAll(c => c.owner.gameObject == o);
			o.transform.parent = null;
			objects.Remove(o);
		}

		// Calls a script's method by name, as the engine's messages do; null where it has none.
		internal static object call(MonoBehaviour b, string name, params object[] args){
			MethodInfo m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
			return m == null ? null : m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static string level_name(){
			return names[Application.loadedLevel];
		}
	}

	public class Object {
		internal bool destroyed;

		public static implicit operator bool(Object o){
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Only a GameObject is queued; a component passed here stays, where Unity would remove it.
		/// </summary>
		public static void Destroy(Object o){
			GameObject g = o as GameObject;
			if(g != null) Host.dying.Add(g);
		}

		public static T[] FindObjectsOfType<T>() where T : Component {
			return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object {
		public string name;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value){
			active = value;
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SendMessage(string name, object value){
			// A script without the method is skipped silently, where Unity's default reports a
			// missing receiver as an error.
			foreach(MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Host.call(b, name, value);
		}

		public static GameObject Find(string name){
			return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string name, object value){
			gameObject.SendMessage(name, value);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		internal List<Transform> children = new List<Transform>();
		Transform up;

		public Transform parent {
			get { return up; }
			set {
				if(up != null) up.children.Remove(this);
				up = value;
				if(up != null) up.children.Add(this);
			}
		}

		public Transform root { get { return up == null ? this : up.root; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int i){
			return children[i];
		}

		// "a/b" looks up child a, then its child b.
		public Transform FindChild(string path){
			Transform t = this;
			foreach(string part in path.Split('/')){
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if(t == null) return null;
			}
			return t;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(string methodName, object value = null){
			IEnumerator e = (IEnumerator)Host.call(this, methodName, value == null ? new object[0] : new[] { value });
			Coroutine c = new Coroutine { owner = this, routine = e };
			Host.routines.Add(c);
			c.step();
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double until;

		internal void step(){
			if(!routine.MoveNext()){
				Host.routines.Remove(this);
				return;
			}
			WaitForSeconds w = routine.Current as WaitForSeconds;
			until = Host.now + (w == null ? 0 : w.seconds);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	public static class Application {
		public static int targetFrameRate;
		public static int loadedLevel;
		public static string loadedLevelName { get { return Host.level_name(); } }

		public static void LoadLevel(int index){
			Host.load(index);
		}

		public static void LoadLevel(string name){
			Host.load(Host.index(name));
		}
	}

	public static class Time {
		public static float timeScale = 1f;
		/// <summary>
		/// A fixed 0.02 s step scaled by timeScale, where Unity's delta follows the real frame
		/// time.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs {
		public const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> all(){
			if(prefs != null) return prefs;
			prefs = new Dictionary<string, object>();
			if(!File.Exists(file)) return prefs;
			foreach(string line in File.ReadAllLines(file)){
				string[] p = line.Split('\t');
				CultureInfo c = CultureInfo.InvariantCulture;
				prefs[p[1]] = p[0] == "i" ? int.Parse(p[2], c) : p[0] == "f" ? float.Parse(p[2], c) : (object)p[2];
			}
			return prefs;
		}

		static T get<T>(string key, T value){
			object v;
			return all().TryGetValue(key, out v) && v is T ? (T)v : value;
		}

		public static int GetInt(string key, int value = 0){ return get(key, value); }
		public static float GetFloat(string key, float value = 0){ return get(key, value); }
		public static string GetString(string key, string value = ""){ return get(key, value); }
		public static void SetInt(string key, int value){ all()[key] = value; }
		public static void SetFloat(string key, float value){ all()[key] = value; }
		public static void SetString(string key, string value){ all()[key] = value; }

		public static void DeleteAll(){
			all().Clear();
		}

		// One line a key: type (i, f or s), key and value, tab separated.
		public static void Save(){
			// Unity also writes PlayerPrefs on quit; here nothing reaches the file unless Save is
			// called.
			File.WriteAllLines(file, all().Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}

	public static class Resources {
		// A Texture2D for Resources/<path>.png beside the program, null where there is none.
		public static Object Load(string path){
			string png = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if(!File.Exists(png)) return null;
			byte[] b = File.ReadAllBytes(png);
			// Only width and height are filled in; no pixel data is loaded.
			return new Texture2D { width = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], height = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23] };
		}
	}

	public class Texture2D : Object {
		public int width;
		public int height;
	}

	public class Sprite : Object {
		public Texture2D texture;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot){
			// rect and pivot are ignored here, unlike Unity.
			return new Sprite { texture = texture };
		}
	}

	public struct Rect {
		public Rect(float x, float y, float width, float height){ }
	}

	public struct Vector2 {
		public static Vector2 zero;
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		// Critically damped approach to target over about smoothTime; velocity is kept between calls.
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 velocity, float smoothTime){
			return new Vector3(damp(current.x, target.x, ref velocity.x, smoothTime), damp(current.y, target.y, ref velocity.y, smoothTime), damp(current.z, target.z, ref velocity.z, smoothTime));
		}

		static float damp(float current, float target, ref float velocity, float smoothTime){
			float omega = 2f / smoothTime;
			float x = omega * Time.deltaTime;
			float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float temp = (velocity + omega * change) * Time.deltaTime;
			velocity = (velocity - omega * temp) * exp;
			return target + (change + temp) * exp;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red = new Color(1, 0, 0, 1), green = new Color(0, 1, 0, 1), blue = new Color(0, 0, 1, 1);
		public static Color cyan = new Color(0, 1, 1, 1), magenta = new Color(1, 0, 1, 1), yellow = new Color(1, 0.92f, 0.016f, 1);
		public static Color gray = new Color(0.5f, 0.5f, 0.5f, 1);
	}

	public static class Mathf {
		public static float Round(float f){ return (float)Math.Round(f); }
		public static int RoundToInt(float f){ return (int)Math.Round(f); }
		public static float Floor(float f){ return (float)Math.Floor(f); }
	}

	public class SpriteRenderer : Component {
		public Color color;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public int played;

		/// <summary>
		/// Counts calls only; the clip is ignored and nothing sounds.
		/// </summary>
		public void PlayOneShot(AudioClip clip){
			played++;
		}
	}

	// Orthographic, looking along +z.
	public class Camera : Behaviour {
		public float orthographicSize = 5f;
		/// <summary>
		/// A fixed 16:9 aspect, where Unity's aspect follows the screen.
		/// </summary>
		public float aspect = 16f / 9f;

		public Vector3 WorldToViewportPoint(Vector3 p){
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v){
			Vector3 c = transform.position;
			return new Vector3(c.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
		}
	}
}
