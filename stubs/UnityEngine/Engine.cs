// Stand-in for the Unity player loop, driven by the host (the example, the tests): it steps frames and
// runs Awake, Start, FixedUpdate, Update, Invoke, coroutines, Destroy and level loads as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		private const double FixedStep = 0.02, Epsilon = 1e-6;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Pending> invokes = new List<Pending>();
		private static readonly List<Pending> routines = new List<Pending>();
		private static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
		private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static double now;
		private static double fixedNow;
		private static int frame;
		internal static string pendingLevel;

		// A pending Invoke (method) or a suspended coroutine (routine), owned by a component.
		private sealed class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public int frame;
		}

		// One frame of deltaTime seconds, scaled by Time.timeScale.
		public static void Step(float deltaTime = FrameTime)
		{
			frame++;
			double next = now + deltaTime * Time.timeScale;
			RunStarts();
			while (fixedNow + FixedStep <= next + Epsilon)
			{
				now = fixedNow += FixedStep;
				Broadcast("FixedUpdate");
			}
			now = next;
			RunStarts();
			Broadcast("Update");
			RunInvokes();
			RunCoroutines();
			EndOfFrame();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Step();
		}

		// Empties the scene and every registry, and sets time, preferences and the stand-ins back.
		public static void Reset()
		{
			foreach (GameObject o in objects.ToArray()) DestroyNow(o);
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			now = fixedNow = 0;
			frame = 0;
			pendingLevel = null;
			Time.timeScale = 1f;
			Application.loadedLevelName = "";
			AudioListener.pause = false;
			Resources.assets.Clear();
			SceneManager.builders.Clear();
			PlayerPrefs.DeleteAll();
			Random.InitState(0);
			Social.Reset();
			AndroidJavaClass.staticCalls.Clear();
			StandIns.Reset();
		}

		private static IEnumerable<MonoBehaviour> Live() => Object.FindObjectsOfType<MonoBehaviour>();

		private static void RunStarts()
		{
			foreach (MonoBehaviour b in Live().Where(b => b.awoken && !b.started))
			{
				b.started = true;
				Call(b, "Start", null);
			}
		}

		private static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Live())
			{
				if (b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Call(b, message, null);
			}
		}

		// Messages are looked up on the component's own type, then its base types, of any access.
		internal static void Call(MonoBehaviour b, string message, object[] args)
		{
			int count = args?.Length ?? 0;
			if (!methods.TryGetValue((b.GetType(), message, count), out MethodInfo method))
			{
				for (Type t = b.GetType(); method is null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length == count);
				}
				methods[(b.GetType(), message, count)] = method;
			}
			try
			{
				method?.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static void ScheduleInvoke(MonoBehaviour b, string method, float time) =>
			invokes.Add(new Pending { owner = b, method = method, due = now + time });

		internal static void CancelInvoke(MonoBehaviour b) => invokes.RemoveAll(i => i.owner == b);

		private static void RunInvokes()
		{
			foreach (Pending i in invokes.Where(i => i.due <= now + Epsilon).OrderBy(i => i.due).ToArray())
			{
				if (invokes.Remove(i)) Call(i.owner, i.method, null);
			}
		}

		// Runs the routine to its first yield; it resumes on a later frame, or when its wait is over.
		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine)
		{
			Resume(new Pending { owner = b, routine = routine });
			return new Coroutine();
		}

		private static void Resume(Pending c)
		{
			if (!c.routine.MoveNext()) return;
			c.frame = frame;
			c.due = c.routine.Current is WaitForSeconds wait ? now + wait.seconds : now;
			routines.Add(c);
		}

		private static void RunCoroutines()
		{
			foreach (Pending c in routines.ToArray())
			{
				if (c.frame < frame && c.due <= now + Epsilon && routines.Remove(c)) Resume(c);
			}
		}

		internal static void ScheduleDestroy(Object target, float time) => destroys.Add((target, now + time));

		private static void EndOfFrame()
		{
			ProcessDestroys();
			if (pendingLevel is null) return;
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject o in objects.Where(o => o.transform.parent is null && !o.keep).ToArray()) DestroyNow(o);
			Application.loadedLevelName = level;
			if (SceneManager.builders.TryGetValue(level, out Action build)) build();
			ProcessDestroys();
		}

		private static void ProcessDestroys()
		{
			foreach (var d in destroys.Where(d => d.due <= now + Epsilon).ToArray())
			{
				destroys.Remove(d);
				DestroyNow(d.target);
			}
		}

		// The object leaves the scene with its children; its components' Invokes and coroutines are dropped.
		private static void DestroyNow(Object target)
		{
			if (target.destroyed) return;
			target.destroyed = true;
			if (target is Component c)
			{
				c.gameObject.components.Remove(c);
			}
			else if (target is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component component in go.components) component.destroyed = true;
				go.transform.destroyed = true;
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
			}
			invokes.RemoveAll(i => i.owner.destroyed);
			routines.RemoveAll(r => r.owner.destroyed);
		}
	}
}
