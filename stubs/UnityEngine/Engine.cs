// A plain stand-in of the Unity engine's player loop and static services, with only what src/ calls. The host
// (example/, tests/) calls Engine.Frame for each frame.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static List<(Object target, float due)> doomed = new List<(Object, float)>();
		internal static float now;

		// An empty scene and no saved prefs, as at a new start of the game.
		public static void Reset()
		{
			scene.Clear();
			coroutines.Clear();
			doomed.Clear();
			PlayerPrefs.values.Clear();
			now = 0;
		}

		// An asset: not in the scene, it does not run, but it can be instantiated.
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			scene.Remove(prefab);
			return prefab;
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			now += deltaTime;
			foreach (GameObject gameObject in scene.ToArray())
				foreach (Component component in gameObject.components.ToArray())
				{
					if (component is Rigidbody body) body.transform.position += body.velocity * deltaTime;
					if (component is MonoBehaviour behaviour)
					{
						if (!behaviour.started)
						{
							behaviour.started = true;
							behaviour.Call("Start", null);
						}
						behaviour.Call("Update", null);
					}
				}
			foreach (var coroutine in coroutines.ToArray())
				if (!scene.Contains(coroutine.owner.gameObject) || !coroutine.routine.MoveNext()) coroutines.Remove(coroutine);
			foreach (var doom in doomed.FindAll(d => d.due <= now))
			{
				doomed.Remove(doom);
				Remove(doom.target);
			}
		}

		static void Remove(Object target)
		{
			if (target is Component component) component.gameObject.components.Remove(component);
			if (target is GameObject gameObject)
			{
				scene.Remove(gameObject);
				gameObject.transform.parentTransform?.children.Remove(gameObject.transform);
				foreach (Transform child in gameObject.transform.children.ToArray())
					Remove(child.gameObject);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) => values.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => values[key] = value;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}
}
