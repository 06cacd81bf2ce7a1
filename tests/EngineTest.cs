using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using EscapeEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts from a new engine: the static fields of the stand-ins, the scripts' singletons,
// the host and these tests go back to their first values, then the host starts as the program does.
public abstract class EngineTest
{
	protected EngineTest()
	{
		foreach (Type type in new[] { typeof(GameObject), typeof(GameManager), typeof(Host), typeof(EngineTest) }.SelectMany(t => t.Assembly.GetTypes()))
		{
			if (type.IsGenericTypeDefinition)
				continue;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (field.IsLiteral == false && field.IsInitOnly == false)
					field.SetValue(null, null);
			}
			// The static constructor runs again through its code's address, as reflection won't run it twice.
			if (type.TypeInitializer != null)
				unsafe { ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())(); }
		}
		Host.Start();
		// The device is online, whatever this machine's network
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Host.Run(command);
	}

	protected static string Level { get { return Application.loadedLevelName; } }
	protected static GameObject Find(string name) { return Host.objects.Find(gameObject => gameObject.name == name); }
	protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

	// What the screen shows of the objects whose names start so, as the example prints it
	protected static string[] Lines(string start)
	{
		return Host.Show().Split('\n').Where(line => line.StartsWith(start)).ToArray();
	}

	// The shared alert's message, or null while it is closed
	protected static string Alert()
	{
		return Find("Alert").activeSelf ? Get<UILabel>("Alert").text : null;
	}

	protected static string Logged(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		action();
		Console.SetOut(console);
		return log.ToString().Trim();
	}

	// Records, on each copy of the alert prefab, what it shows when its level has loaded, and its end.
	protected static void WatchLoadingAlert()
	{
		((GameObject)Resources.Load(GameConstants.AlertPrefabName, typeof(GameObject))).AddComponent<LoadWatcher>();
	}

	public class LoadWatcher : MonoBehaviour
	{
		public static List<string> seen = new List<string>();

		private void OnLevelWasLoaded()
		{
			seen.Add(gameObject.activeSelf ? GetComponent<UILabel>().text : "closed");
		}

		private void OnDestroy()
		{
			seen.Add("destroyed");
		}
	}
}
