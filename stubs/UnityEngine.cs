// Stand-in for the Unity engine, which can't be had here: a plain scene of GameObjects and their
// components, with only the members the menu scripts call and what the host (example/) needs to
// play the engine's part. No rendering, no physics, no real asset files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine
{
	//-----------------------------------------------------------------------------
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}
	//-----------------------------------------------------------------------------
	public class Object
	{
		public string name;
		//-----------------------------------------------------------------------------
		// Copies a GameObject with its components and their field values; references to the
		// original's own object and components point at the copy's.
		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here, and its children are not, whereas Unity's
			// Instantiate also takes components and copies the whole hierarchy.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.SetActive(source.activeSelf);

			Dictionary<object, object> copies = new Dictionary<object, object>();
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component component in source.components)
			{
				if (component != source.transform)
				{
					// The copies get no Awake, unlike Unity, which runs Awake on an active clone's
					// scripts.
					copies[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
				}
			}

			foreach (Component component in source.components)
			{
				for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
				{
					// Every instance field is copied, private unserialized ones too, whereas Unity
					// clones only serialized fields.
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = field.GetValue(component);
						object copiedValue;
						if (value != null && copies.TryGetValue(value, out copiedValue))
						{
							value = copiedValue;
						}
						field.SetValue(copies[component], value);
					}
				}
			}
			return copy;
		}
		//-----------------------------------------------------------------------------
		public static void Destroy(Object obj)
		{
			GameObject gameObject = (GameObject)obj;
			// The object is removed and gets OnDestroy at once here, while Unity destroys at the
			// end of the frame; a component passed in throws here but is destroyed alone in Unity.
			if (GameObject.scene.Remove(gameObject))
			{
				gameObject.SendMessage("OnDestroy");
			}
		}
		//-----------------------------------------------------------------------------
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}
	//-----------------------------------------------------------------------------
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}
	//-----------------------------------------------------------------------------
	public class Behaviour : Component
	{
		public bool enabled = true;
	}
	//-----------------------------------------------------------------------------
	public class MonoBehaviour : Behaviour
	{
	}
	//-----------------------------------------------------------------------------
	public class Transform : Component
	{
		public Vector3 localPosition;
	}
	//-----------------------------------------------------------------------------
	public class GameObject : Object
	{
		// The loaded scene's objects, and the kept ones.
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept = false;
		private bool active = true;
		//-----------------------------------------------------------------------------
		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			scene.Add(this);
		}
		//-----------------------------------------------------------------------------
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }

		public void SetActive(bool value)
		{
			// Only the flag changes: no OnEnable or OnDisable is sent, as Unity would send.
			active = value;
		}
		//-----------------------------------------------------------------------------
		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T)
				{
					return (T)(object)component;
				}
			}
			return default(T);
		}
		//-----------------------------------------------------------------------------
		public T AddComponent<T>() where T : Component, new()
		{
			T component = Attach(new T());
			// Awake runs even on an inactive object, whereas Unity waits until the object is
			// activated.
			Send(component, "Awake");
			return component;
		}
		//-----------------------------------------------------------------------------
		internal T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		//-----------------------------------------------------------------------------
		// Calls the method of that name, public or not, on each component that has it.
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				Send(component, methodName);
			}
		}
		//-----------------------------------------------------------------------------
		private static void Send(Component component, string methodName)
		{
			for (Type type = component.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null)
				{
					method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}
	//-----------------------------------------------------------------------------
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 left { get { return new Vector3(-1.0f, 0.0f, 0.0f); } }
		public static Vector3 right { get { return new Vector3(1.0f, 0.0f, 0.0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}
	//-----------------------------------------------------------------------------
	public static class Mathf
	{
		public static int Clamp(int value, int min, int max)
		{
			// Math.Clamp throws when min exceeds max; Unity's Mathf.Clamp does not throw.
			return Math.Clamp(value, min, max);
		}
	}
	//-----------------------------------------------------------------------------
	public static class Time
	{
		// The length of the current frame; the host sets it.
		public static float deltaTime = 0.0f;
	}
	//-----------------------------------------------------------------------------
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
	//-----------------------------------------------------------------------------
	public enum RuntimePlatform
	{
		Android,
	}
	//-----------------------------------------------------------------------------
	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork,
	}
	//-----------------------------------------------------------------------------
	public static class Application
	{
		// The stand-in plays the Android player the game is built for.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string loadedLevelName { get; private set; } = "";
		// Starts from whether this machine has a network; the host may set it.
		public static NetworkReachability internetReachability { get; set; } =
			NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		//-----------------------------------------------------------------------------
		// Destroys the scene's objects but the kept ones, then tells the kept ones the level was loaded.
		public static void LoadLevel(string name)
		{
			foreach (GameObject gameObject in GameObject.scene.ToArray())
			{
				if (gameObject.kept == false)
				{
					Object.Destroy(gameObject);
				}
			}
			loadedLevelName = name;
			foreach (GameObject gameObject in GameObject.scene.ToArray())
			{
				gameObject.SendMessage("OnLevelWasLoaded");
			}
		}
	}
	//-----------------------------------------------------------------------------
	public enum KeyCode
	{
		Escape,
	}
	//-----------------------------------------------------------------------------
	public static class Input
	{
		// The key the host pressed in this frame, if any.
		public static KeyCode? pressedKey = null;

		public static bool GetKeyDown(KeyCode key)
		{
			return pressedKey == key;
		}
	}
	//-----------------------------------------------------------------------------
	public static class Resources
	{
		private static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		//-----------------------------------------------------------------------------
		// The host adds the assets (prefabs, sounds) that the engine's asset files would give; a
		// prefab is an asset, not an object of the scene.
		public static void Add(string path, Object asset)
		{
			assets[path] = asset;
			GameObject.scene.Remove(asset as GameObject);
		}
		//-----------------------------------------------------------------------------
		public static Object Load(string path, Type type)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (type == typeof(TextAsset) && File.Exists(file))
			{
				return new TextAsset { name = path, text = File.ReadAllText(file) };
			}

			Object asset;
			if (assets.TryGetValue(path, out asset) && type.IsInstanceOfType(asset))
			{
				return asset;
			}
			return null;
		}
	}
	//-----------------------------------------------------------------------------
	public class TextAsset : Object
	{
		public string text;
	}
	//-----------------------------------------------------------------------------
	public class AudioClip : Object
	{
	}
	//-----------------------------------------------------------------------------
	public class AudioSource : Behaviour
	{
		// No speaker here: the clip's name goes to the log.
		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log("Sound: " + clip.name);
		}
	}
}
