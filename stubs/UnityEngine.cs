// Stand-in for the Unity engine and player: what is seen or heard is logged.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class GameObject
{
	public string name, tag;
	public bool activeSelf = true;
	public Transform transform;
	List<Component> components = new();

	public GameObject(string name, params Type[] types)
	{
		this.name = name;
		Host.objects.Add(this);
		foreach (var type in types.Prepend(typeof(Transform)))
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
		}
		transform = GetComponent<Transform>();
		SendMessage("Awake");
	}

	public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	/// <summary>
	/// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the object's
	/// scripts.
	/// </summary>
	public void SetActive(bool value) => activeSelf = value;
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public T[] GetComponents<T>() => components.OfType<T>().ToArray();

	/// <summary>
	/// A method that no script has is skipped silently here, unlike Unity's default, which logs an
	/// error for a missing receiver.
	/// </summary>
	public void SendMessage(string method) => Array.ForEach(GetComponents<MonoBehaviour>(), s => Host.Call(s, method));

	public static GameObject Find(string name) => Host.objects.Find(o => o.activeInHierarchy && o.name == name);
	/// <summary>
	/// An undefined tag gives null here, unlike Unity, which throws.
	/// </summary>
	public static GameObject FindGameObjectWithTag(string tag) => Host.objects.Find(o => o.activeInHierarchy && o.tag == tag);
}

public class Component
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
	internal bool started;

	public void Invoke(string method, float time) => Host.Later(time, () => Host.Call(this, method));

	public void StartCoroutine(IEnumerator routine)
	{
		if (routine.MoveNext())
		{
			Host.Later((routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine(routine));
		}
	}
}

public record WaitForSeconds(float seconds);

public record struct Vector3(float x, float y, float z)
{
	public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistance)
	{
		float x = target.x - current.x, y = target.y - current.y, z = target.z - current.z, step = maxDistance / MathF.Sqrt(x * x + y * y + z * z);
		return step >= 1 ? target : new(current.x + x * step, current.y + y * step, current.z + z * step);
	}
}

public class Transform : Component
{
	/// <summary>
	/// A plain field here: moving a parent does not move its children, unlike Unity.
	/// </summary>
	public Transform parent;
	public Vector3 position, eulerAngles;
	/// <summary>
	/// Adds the angles without wrapping them into 0 to 360 as Unity's eulerAngles do.
	/// </summary>
	public void Rotate(float x, float y, float z) => eulerAngles = new(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
}

public class Animation : Behaviour
{
	public void Play() => Debug.Log(gameObject.name + " animation plays");
}

public class AudioSource : Behaviour
{
	public void PlayOneShot(AudioClip clip) => Debug.Log("Sound: " + clip.name);
}

public class AudioClip
{
	public string name;
}

public class Animator : Behaviour
{
}

public class Camera : Behaviour
{
}

public class Collider : Behaviour
{
}

public class BoxCollider : Collider
{
}

public class WheelCollider : Collider
{
	public float rpm;
}

public enum RuntimePlatform
{
	LinuxPlayer, Android, IPhonePlayer
}

public enum KeyCode
{
	None, Escape
}

public static class Debug
{
	public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
	public static RuntimePlatform platform;
	/// <summary>
	/// Only logs: no scene is unloaded, so existing objects stay, unlike Unity.
	/// </summary>
	public static void LoadLevel(string name) => Debug.Log("Level loaded: " + name);
	public static void Quit() => Debug.Log("Quit");
}

public static class Input
{
	public static bool GetKey(KeyCode key) => key == Host.key;
}

public static class Time
{
	public static float timeScale = 1, deltaTime;
}

public static class PlayerPrefs
{
	internal static Dictionary<string, int> prefs;
	static Dictionary<string, int> Prefs => prefs ??= File.Exists("prefs.txt") ? File.ReadLines("prefs.txt").Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();
	public static int GetInt(string key) => Prefs.GetValueOrDefault(key);
	public static void SetInt(string key, int value) => Prefs[key] = value;
	public static void Save() => File.WriteAllLines("prefs.txt", Prefs.Select(p => p.Key + "=" + p.Value));
}

public static class Host
{
	public static List<GameObject> objects = new();
	internal static KeyCode key;
	static List<(float time, Action action)> later = new();
	static float now;

	public static void Load()
	{
		objects.Clear();
		later.Clear();
		Time.timeScale = 1;
		PlayerPrefs.prefs = null;
	}

	public static void Frame(float seconds, KeyCode held = KeyCode.None)
	{
		key = held;
		Time.deltaTime = seconds * Time.timeScale;
		now += Time.deltaTime;
		foreach (var script in Scripts().Where(s => s.enabled && !s.started))
		{
			script.started = true;
			Call(script, "Start");
		}
		Scripts().FindAll(s => s.enabled).ForEach(s => Call(s, "Update"));
		var due = later.FindAll(l => l.time <= now);
		later.RemoveAll(due.Contains);
		due.ForEach(l => l.action());
	}

	public static void Touch(GameObject target)
	{
		if (target.activeInHierarchy && target.GetComponent<Collider>()?.enabled == true)
		{
			target.SendMessage("OnMouseDown");
		}
	}

	public static void Send(string method, object value = null) => Scripts().ForEach(s => Call(s, method, value));
	static List<MonoBehaviour> Scripts() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
	internal static void Later(float time, Action action) => later.Add((now + time, action));

	internal static void Call(MonoBehaviour script, string name, object value = null)
	{
		var method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		method?.Invoke(script, method.GetParameters().Length > 0 ? new[] { value } : null);
	}
}
