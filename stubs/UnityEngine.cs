// A plain stand-in for the Unity engine: the members that src/ calls, and the engine's frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
#pragma warning disable 660, 661

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			return ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
	}

	public class GameObject : Object
	{
		// The loaded scene's objects.
		public static List<GameObject> scene = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
	}

	public class MonoBehaviour : Component
	{
		class Routine
		{
			public IEnumerator body;
			public string name;
			public double due;
		}

		internal bool started;
		List<Routine> routines = new List<Routine>();

		public void StartCoroutine(IEnumerator routine)
		{
			StartCoroutine(routine, null);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Call(methodName), methodName);
		}

		void StartCoroutine(IEnumerator body, string name)
		{
			Routine r = new Routine { body = body, name = name };
			if (Step(r))
				routines.Add(r);
		}

		public void StopCoroutine(string methodName)
		{
			routines.RemoveAll(r => r.name == methodName);
		}

		internal object Call(string method)
		{
			return GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}

		bool Step(Routine r)
		{
			if (!r.body.MoveNext())
				return false;
			r.due = Time.now + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
			return true;
		}

		internal void RunDueRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.due <= Time.now + 1e-4 && !Step(r))
					routines.Remove(r);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
		internal static double now;
	}

	public static class Random
	{
		public static float Range(float min, float max)
		{
			// NextSingle never returns 1, so max itself is never produced here, while Unity's
			// float Range can return max.
			return min + System.Random.Shared.NextSingle() * (max - min);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public struct Color
	{
		public string name;
		public static Color red = new Color { name = "red" };
		public static Color black = new Color { name = "black" };
	}

	public class AudioClip : Object
	{
	}

	// The sound device: each sound played prints its clip's name.
	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play()
		{
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name);
		}

		/// <summary>
		/// Stop has an empty body here, while Unity's Stop halts the source's playback.
		/// </summary>
		public void Stop()
		{
		}
	}

	public class Animator : Component
	{
		Dictionary<string, bool> values = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			values[name] = value;
		}

		public bool GetBool(string name)
		{
			return values.GetValueOrDefault(name);
		}
	}

	public class Animation : Component
	{
		/// <summary>
		/// This prints the name and returns nothing, while Unity's Animation.Play returns whether
		/// playback started.
		/// </summary>
		public void Play(string animation)
		{
			Console.WriteLine("animation: " + animation);
		}
	}

	public static class Application
	{
		public static (string name, Action build)[] scenes;
		public static int loadedLevel;

		public static void LoadLevel(string name)
		{
			LoadLevel(Array.FindIndex(scenes, s => s.name == name));
		}

		public static void LoadLevel(int index)
		{
			foreach (GameObject g in GameObject.scene)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			GameObject.scene.Clear();
			loadedLevel = index;
			scenes[index].build();
		}

		// Starts first, then Update, due coroutines and LateUpdate, on active objects.
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.now += deltaTime;
			List<MonoBehaviour> all = GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in all.Where(b => !b.started))
			{
				b.started = true;
				// Only Start, Update and LateUpdate are called by name; Unity also calls Awake and
				// OnEnable, which this stub never does.
				b.Call("Start");
			}
			all.ForEach(b => b.Call("Update"));
			all.ForEach(b => b.RunDueRoutines());
			all.ForEach(b => b.Call("LateUpdate"));
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
	}

	public class Text : Component
	{
		public string text = "";
		public Color color = Color.black;
	}
}
