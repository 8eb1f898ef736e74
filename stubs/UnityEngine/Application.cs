// Stand-in for Unity's UnityEngine: scene loading and the frame, which the host drives, only what the game's scripts and the example use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Application
	{
		public static Action<string> buildScene;	// the host builds a scene's objects
		internal static bool loading;
		internal static List<GameObject> doomed = new List<GameObject>();
		private static string pending;

		// Loaded at the end of the frame
		public static void LoadLevel(string name)
		{
			pending = name;
		}

		// Destroys all but the DontDestroyOnLoad objects, has the host build the scene, then wakes it
		public static void Load(string name)
		{
			foreach (GameObject go in GameObject.live.Where(go => !go.keep).ToList())
				go.Kill();
			loading = true;
			buildScene(name);
			loading = false;
			foreach (MonoBehaviour mb in Behaviours())
				Awake(mb);
		}

		// Pending Starts, trigger callbacks, Updates, then destroys, then a pending scene load
		public static void Frame()
		{
			foreach (MonoBehaviour mb in Behaviours().Where(mb => !mb.started)) {
				mb.started = true;
				Send(mb, "Start");
			}
			Physics2D.Triggers();
			foreach (MonoBehaviour mb in Behaviours().Where(mb => mb.started))
				if (mb.enabled && !mb.destroyed)
					Send(mb, "Update");
			doomed.ForEach(go => go.Kill());
			doomed.Clear();
			if (pending != null) {
				string name = pending;
				pending = null;
				Load(name);
			}
		}

		internal static void Awake(MonoBehaviour mb)
		{
			if (!mb.awoken) {
				mb.awoken = true;
				Send(mb, "Awake");
			}
		}

		internal static List<MonoBehaviour> Behaviours()
		{
			return Object.FindObjectsOfType<MonoBehaviour>().ToList();
		}

		internal static void Send(MonoBehaviour mb, string method, params object[] args)
		{
			MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public static class Resources
	{
		public static string root;	// the Resources folder, named by the host

		public static Object Load(string path)
		{
			return new TextAsset(File.ReadAllText(Path.Combine(root, path + ".csv")));
		}
	}

	public class TextAsset : Object
	{
		public string text;

		public TextAsset(string text)
		{
			this.text = text;
		}
	}

	// Set by the host
	public static class Input
	{
		public static bool mouseDown;
		public static Vector3 mousePosition;
		public static bool touchSupported;
		public static Touch[] touches = new Touch[0];
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> buttons = new HashSet<string>();

		public static int touchCount { get { return touches.Length; } }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static float GetAxisRaw(string axisName)
		{
			return axes.TryGetValue(axisName, out float value) ? value : 0f;
		}

		public static bool GetButton(string buttonName)
		{
			return buttons.Contains(buttonName);
		}
	}

	public struct Touch
	{
		public Vector2 position;
	}

	// A 400x240 screen at 0.01 world units a pixel, centred on 0,0
	public class Camera : Behaviour
	{
		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(); } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return new Vector3((position.x - 200f) * 0.01f, (position.y - 120f) * 0.01f, position.z);
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
		public bool flipX, flipY;
		public int sortingOrder;
	}

	public class AudioClip : Object
	{
	}

	// In place of speakers, prints each play, stop and one-shot
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("play " + clip.name + " " + volume + (loop ? " loop" : ""));
		}

		public void Stop()
		{
			if (isPlaying)
				Console.WriteLine("stop " + clip.name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Console.WriteLine("one-shot " + clip.name + " " + volumeScale);
		}
	}
}
