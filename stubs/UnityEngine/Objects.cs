// Stand-in for the Unity engine (not Unity): objects, components and the player loop, with plain
// fields where the engine would simulate. Host is the host's side: the start builds scenes through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only null gives false here. Unity's Object also gives false for a destroyed object.
		/// </summary>
		public static implicit operator bool (Object o) { return o != null; }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

		public Component GetComponent (string type) { return gameObject.GetComponent(type); }
	}

	public class MonoBehaviour : Component
	{
		public static void print (object message) { Console.WriteLine(message); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		// As Unity's serializer leaves them, public GUIStyle fields start non-null; Awake runs at once.
		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			foreach (var f in typeof(T).GetFields())
				if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null)
					f.SetValue(c, new GUIStyle { name = f.Name });
			Host.Call(c, "Awake");
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public Component GetComponent (string type) { return components.Find(c => c.GetType().Name == type); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void LookAt (Transform target)
		{
			var d = target.position - position;
			var pitch = Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
			var yaw = Math.Atan2(d.x, d.z);
			rotation = Quaternion.Euler((float)(pitch * Mathf.Rad2Deg), (float)(yaw * Mathf.Rad2Deg), 0);
		}

		public void Rotate (float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }

		public Vector3 InverseTransformDirection (Vector3 direction)
		{
			return new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w) * direction;
		}
	}

	public class WheelCollider : Component
	{
		/// <summary>
		/// These are plain fields with no physics, and rpm can be written. In Unity, rpm is
		/// read-only and comes from the wheel simulation.
		/// </summary>
		public float motorTorque, brakeTorque, steerAngle, rpm;
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Nothing integrates velocity in this stub, so setting it never moves the transform,
		/// unlike Unity's physics.
		/// </summary>
		public Vector3 centerOfMass, velocity;
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;
	}

	// No sound: time is how far the clip has played, and Play starts it from the beginning.
	public class AudioSource : Component
	{
		public bool isPlaying;
		public float time;

		public void Play () { time = 0; isPlaying = true; }
		public void Pause () { isPlaying = false; }
		void Update () { if (isPlaying) time += Time.deltaTime; }
	}

	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static Action<string> Build;
		public static bool quit;
		internal static string next;

		public static void Load (string scene)
		{
			objects.Clear();
			next = null;
			Application.loadedLevelName = scene;
			Build(scene);
		}

		// One frame: Start once for each new component, then FixedUpdate, Update, LateUpdate, and
		// OnGUI twice, once for the frame's click and once to repaint.
		public static void Frame ()
		{
			var all = objects.SelectMany(o => o.components).ToList();
			foreach (var c in all)
				if (!c.started) { c.started = true; Call(c, "Start"); }
			foreach (var method in new[] { "FixedUpdate", "Update", "LateUpdate" })
				all.ForEach(c => Call(c, method));
			for (var pass = 0; pass < 2; pass++)
			{
				GUI.drawn.Clear();
				all.ForEach(c => Call(c, "OnGUI"));
				Input.click = null;
			}
			Input.touches = new Touch[0];
			Input.held = Input.keys;
			Input.keys = new HashSet<KeyCode>();
			if (next != null)
				Load(next);
		}

		internal static void Call (Component c, string method)
		{
			var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null)
				m.Invoke(c, null);
		}
	}
}
