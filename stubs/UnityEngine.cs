// Stand-in for the Unity engine, which does not run here: only the members the scripts call. Values are stored,
// messages delivered and frames stepped by Engine.Step; nothing is rendered, simulated or heard.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3();
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public override string ToString() => string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
	}

	public struct Color { public float r, g, b, a; }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public static class Time { public static float deltaTime; }
	public static class AudioListener { public static float volume = 1f; }

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	/// <summary>
	/// Values live only in this dictionary for the process, unlike Unity, which keeps them across
	/// runs.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
		public static void SetInt(string key, int value){ ints[key] = value; }
		public static void DeleteAll(){ ints.Clear(); }
	}

	public static class Application {
		public static string loadedLevelName = "";
		/// <summary>
		/// Destroys every root object not kept at once and sets the name, building nothing of the
		/// new level, unlike Unity, which loads the level's objects.
		/// </summary>
		public static void LoadLevel(string name){
			foreach (GameObject g in Engine.scene.ToArray()) {
				if (!g.kept && g.transform.parent == null) Object.Destroy(g);
			}
			loadedLevelName = name;
		}
	}

	// A frame: Start once, then Update and the due Invoke calls of each enabled behaviour of each active object.
	public static class Engine {
		internal static List<GameObject> scene = new List<GameObject>();
		internal static float time;
		public static void Step(float deltaTime){
			Time.deltaTime = deltaTime;
			time += deltaTime;
			foreach (MonoBehaviour b in scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray()) b.Frame();
		}
	}

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;
		internal virtual bool Gone => destroyed;

		/// <summary>
		/// Takes only a GameObject and copies none of its children, unlike Unity, which accepts
		/// components too and clones the whole hierarchy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			GameObject from = (GameObject)original, copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in from.components.Skip(1)) {
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
				if (k is MonoBehaviour b) {
					b.started = false;
					b.invokes = new List<MonoBehaviour.Call>();
					b.Send("Awake");
				}
			}
			return copy;
		}

		/// <summary>
		/// Removal is immediate and anything but a GameObject is ignored, unlike Unity, which
		/// delays destruction to the end of the frame and removes components too.
		/// </summary>
		public static void Destroy(Object obj){
			GameObject g = obj as GameObject;
			if (g == null) return;
			foreach (Transform child in g.transform.children.ToArray()) Destroy(child.gameObject);
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) b.Send("OnDestroy");
			g.transform.parent = null;
			g.destroyed = true;
			Engine.scene.Remove(g);
		}

		public static void DontDestroyOnLoad(Object target){ ((GameObject)target).kept = true; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b){
			bool aNull = a is null || a.Gone, bNull = b is null || b.Gone;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => this == other as Object;
		public override int GetHashCode() => base.GetHashCode();
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// No OnEnable or OnDisable is sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value){ activeSelf = value; }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			// As Unity's serialization does, a public string left unset is empty, not null.
			foreach (FieldInfo f in typeof(T).GetFields()) {
				if (f.FieldType == typeof(string) && f.GetValue(c) == null) f.SetValue(c, "");
			}
			(c as MonoBehaviour)?.Send("Awake");
			return c;
		}
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver){ Deliver(methodName, new object[0], options); }
		public void SendMessage(string methodName, object value){ Deliver(methodName, new[] { value }, SendMessageOptions.RequireReceiver); }
		void Deliver(string methodName, object[] args, SendMessageOptions options){
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) received |= b.Send(methodName, args);
			// Unity only logs an error here rather than throwing.
			if (!received && options == SendMessageOptions.RequireReceiver) throw new InvalidOperationException(methodName + " has no receiver");
		}

		public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

		public Renderer renderer => GetComponent<Renderer>();
		public Collider2D collider2D => GetComponent<Collider2D>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public AudioSource audio => GetComponent<AudioSource>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal override bool Gone => gameObject.destroyed;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Renderer renderer => gameObject.renderer;
		public Collider2D collider2D => gameObject.collider2D;
		public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
		public AudioSource audio => gameObject.audio;
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		Transform up;
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion rotation { get; set; }
		/// <summary>
		/// World position is the parent's plus the local one, ignoring parent rotation and scale,
		/// unlike Unity.
		/// </summary>
		public Vector3 position {
			get => up == null ? localPosition : up.position + localPosition;
			set => localPosition = up == null ? value : value - up.position;
		}
		public Transform parent {
			get => up;
			set {
				Vector3 world = position;
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
				position = world;
			}
		}
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour {
		internal class Call { public string method; public float due, repeat; }
		internal List<Call> invokes = new List<Call>();
		internal bool started;

		public void Invoke(string methodName, float time){ InvokeRepeating(methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate){
			invokes.Add(new Call { method = methodName, due = Engine.time + time, repeat = repeatRate });
		}
		public static void print(object message){ Console.WriteLine(message); }

		internal bool Send(string methodName, params object[] args){
			MethodInfo method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			method?.Invoke(this, args);
			return method != null;
		}

		internal void Frame(){
			if (gameObject.destroyed || !gameObject.activeInHierarchy || !enabled) return;
			if (!started) {
				started = true;
				Send("Start");
			}
			Send("Update");
			for (int i = 0; i < invokes.Count; i++) {
				Call call = invokes[i];
				if (call.due > Engine.time) continue;
				if (call.repeat < 0) invokes.RemoveAt(i--);
				else call.due += call.repeat;
				Send(call.method);
			}
		}
	}

	public class Sprite : Object { }
	public class Material : Object { }
	public class AudioClip : Object { public float length; }
	public class Renderer : Component { public bool enabled = true; public Material material; public int sortingOrder; }
	public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = new Color { r = 1, g = 1, b = 1, a = 1 }; }
	public class Collider2D : Behaviour { }
	public class Rigidbody2D : Component { public float gravityScale = 1f; }
	public class ParticleSystem : Component { }

	public class Animator : Behaviour {
		Dictionary<string, int> ints = new Dictionary<string, int>();
		public void SetInteger(string name, int value){ ints[name] = value; }
		public int GetInteger(string name){ ints.TryGetValue(name, out int value); return value; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop or Pause whatever the clip's length, whereas Unity
		/// clears it when a non-looping clip ends.
		/// </summary>
		public void Play(){ isPlaying = true; }
		public void Stop(){ isPlaying = false; }
		public void Pause(){ isPlaying = false; }
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
		/// <summary>
		/// Does nothing, unlike Unity, which resizes the image to its sprite.
		/// </summary>
		public void SetNativeSize(){ }
	}
}
