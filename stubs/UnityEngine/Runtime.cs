// Stand-in for Unity's runtime services: Time, PlayerPrefs (in memory), Resources (what the host
// registered, blank art otherwise), Application (Android, levels), Debug, a device with no touch
// screen (Input, Physics, Camera) and WWW with no network.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time => (float)Engine.now;
		public static float timeScale = 1f;
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		private static readonly Type[] art = { typeof(Sprite), typeof(Material), typeof(Texture2D), typeof(AudioClip) };

		// For the host: a prefab registered here is an asset, out of the scene.
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject go) Unload(go);
			assets[path] = asset;
		}

		private static void Unload(GameObject go)
		{
			go.inScene = false;
			Engine.objects.Remove(go);
			foreach (Transform child in go.transform.children) Unload(child.gameObject);
		}

		public static Object Load(string path) => assets.TryGetValue(path, out Object asset) ? asset : null;

		// Art that nobody registered comes back as a blank placeholder named after the path's last part.
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset = Load(path);
			if (asset is null && art.Contains(systemTypeInstance))
			{
				asset = (Object)Activator.CreateInstance(systemTypeInstance);
				asset.name = path.Substring(path.LastIndexOf('/') + 1);
				assets[path] = asset;
			}
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
	}

	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11,
	}

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static string loadedLevelName = "";

		// The level loads at the end of the frame.
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum TouchPhase
	{
		Began,
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// No touch screen here: taps arrive as OnMouseDown.
	public static class Input
	{
		public static Touch[] touches => new Touch[0];
	}

	public class Collider : Component
	{
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main => null;

		public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = position };
	}

	public sealed class HideInInspector : Attribute
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WWWForm
	{
		public void AddField(string fieldName, string value)
		{
		}
	}

	// No network: a request is done at once with an error, so the code's offline fallbacks run.
	public sealed class WWW
	{
		public readonly string url;
		public string error => "no network: " + url;
		public string text => "";
		public Texture2D texture => null;

		public WWW(string url)
		{
			this.url = url;
		}

		public WWW(string url, WWWForm form) : this(url)
		{
		}
	}
}
