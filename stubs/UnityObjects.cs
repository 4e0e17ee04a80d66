// Stand-in for Unity's objects and components (UnityEngine), with only the members that the game's
// scripts use and the few that the host sets or reads (Collider.size, Animator.GetBool,
// Material.GetFloat and GetColor, an AudioClip's name and length). Not Unity: nothing is rendered
// and no sound is heard; Engine.cs runs them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>A destroyed object tests false, as in Unity.</summary>
		public static implicit operator bool(Object exists)
		{
			return exists != null && !exists.destroyed;
		}

		/// <summary>Keeps the object, and all its children, across scene loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		/// <summary>A new object belongs to the scene being loaded; the load wakes its scripts.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		internal bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool IsIn(GameObject ancestor)
		{
			return this == ancestor || (transform.parent != null && transform.parent.gameObject.IsIn(ancestor));
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in components)
			{
				if (component is T)
					return component as T;
			}
			return null;
		}

		/// <summary>Activating wakes the scripts of the object and its active children.</summary>
		public void SetActive(bool value)
		{
			if (value == active)
				return;
			active = value;
			if (activeInHierarchy)
				Engine.Wake(this, true);
		}

		/// <summary>The first active object with that tag, or null.</summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(go => go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>The first one on this object or on an active child of it.</summary>
		public T GetComponentInChildren<T>() where T : class
		{
			foreach (GameObject go in Engine.objects)
			{
				T found = go.IsIn(gameObject) && go.activeInHierarchy ? go.GetComponent<T>() : null;
				if (found != null)
					return found;
			}
			return null;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		/// <summary>Nothing here rotates, so a direction stays as it is.</summary>
		public Vector3 TransformDirection(Vector3 direction)
		{
			return direction;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awake;
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartRoutine(this, routine);
		}
	}

	/// <summary>A box of size around its object's position.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
	}

	/// <summary>Moves freely through colliders and stands on a flat floor at y = 0.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		public void Move(Vector3 motion)
		{
			Vector3 position = transform.position + motion;
			isGrounded = position.y <= 0;
			if (isGrounded)
				position.y = 0;
			transform.position = position;
		}
	}

	/// <summary>Keeps its parameters for the host to read; there is no animation.</summary>
	public class Animator : Component
	{
		readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = true; }

		public bool GetBool(string name)
		{
			bool value;
			return parameters.TryGetValue(name, out value) && value;
		}
	}

	/// <summary>A clip is a name and a length in seconds; there is no sound.</summary>
	public class AudioClip : Object
	{
		public readonly float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	/// <summary>Plays on unscaled time, as Unity's audio does while the game is paused.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		bool playing;
		double startedAt;

		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Engine.realTime - startedAt < clip.length); }
		}

		public void Play()
		{
			playing = true;
			startedAt = Engine.realTime;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	/// <summary>Keeps the values set on it for the host to read; no shader runs.</summary>
	public class Material : Object
	{
		public Vector2 mainTextureOffset;
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetFloat(string name, float value) { values[name] = value; }
		public void SetInt(string name, int value) { values[name] = value; }
		public void SetColor(string name, Color value) { values[name] = value; }
		public float GetFloat(string name) { return Get<float>(name); }
		public Color GetColor(string name) { return Get<Color>(name); }

		T Get<T>(string name)
		{
			object value;
			return values.TryGetValue(name, out value) ? (T)value : default(T);
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	/// <summary>An orthographic camera on a screen of Screen.width x Screen.height pixels.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;

		/// <summary>The camera of the active object tagged MainCamera, or null.</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float pixelsPerUnit = Screen.height / (2 * orthographicSize);
			Vector3 offset = position - transform.position;
			return new Vector3(offset.x * pixelsPerUnit + Screen.width / 2f, offset.y * pixelsPerUnit + Screen.height / 2f, offset.z);
		}
	}

	public class RenderTexture : Object
	{
	}

	public static class Graphics
	{
		/// <summary>Draws nothing: the renderer is not rebuilt.</summary>
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
		{
		}
	}
}
