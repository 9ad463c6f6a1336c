// Stand-in for the Unity engine's objects, components, transforms, sound and art holders: only what the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object FindObjectOfType (Type type)
		{
			// Components on inactive objects are found too in this stub, while Unity skips
			// inactive objects.
			return Engine.objects.SelectMany (g => g.components).FirstOrDefault (type.IsInstanceOfType);
		}

		//Kept when the next level loads
		public static void DontDestroyOnLoad (Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}
	}

	public class GameObject : Object
	{
		public readonly Transform transform = new Transform ();
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add (this);
		}

		public static GameObject Find (string name)
		{
			// Inactive objects are matched too in this stub, unlike Unity, which returns only
			// active objects.
			return Engine.objects.Find (g => g.name == name);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			Engine.Call (c, "Awake");
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		public void SendMessage (string methodName)
		{
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ())
				received |= Engine.Call (b, methodName);
			if (!received)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public void SendMessage (string methodName)
		{
			gameObject.SendMessage (methodName);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.StartCoroutine (this, routine);
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Vector3 eulerAngles;

		//Only turns about the up axis are made
		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			float r = angle * MathF.PI / 180, dx = position.x - point.x, dz = position.z - point.z;
			position = new Vector3 (point.x + dx * MathF.Cos (r) + dz * MathF.Sin (r), position.y, point.z - dx * MathF.Sin (r) + dz * MathF.Cos (r));
			eulerAngles.y = (eulerAngles.y + angle) % 360;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 (0, 0, 0);
		public static readonly Vector3 up = new Vector3 (0, 1, 0);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	//Nothing is heard: a source only holds what it would play
	public class AudioSource : Component
	{
		float level = 1;
		public AudioClip clip;
		public bool loop;
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		public float volume { get => level; set => level = Math.Clamp (value, 0, 1); }

		/// <summary>
		/// isPlaying never goes back to false here, while Unity clears it when the clip ends or is
		/// stopped.
		/// </summary>
		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class AudioClip : Object
	{
	}

	public class Font : Object
	{
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}
}
