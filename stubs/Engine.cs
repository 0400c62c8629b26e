// Stand-in for the Unity engine's player loop (not a Unity API): the loaded scene's objects, frames of 1/60 s,
// Awake/OnEnable/Start/Update, Invoke, deferred Destroy, scene loading and the log the host prints.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		public static Action<string> Log = Console.WriteLine;
		/// <summary>Called for an object made on demand (Find) or a Resources placeholder, so the host can give it what its scene held.</summary>
		public static Action<GameObject> Compose;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<string> gone = new HashSet<string>();
		internal static double clock;
		static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
		internal static readonly List<DG.Tweening.Tween> tweens = new List<DG.Tweening.Tween>();
		static string pendingScene;

		/// <summary>Gives a new object what its scene file held (fields set before Awake, as Unity does), then wakes its scripts.</summary>
		public static void Build(GameObject go, Action<GameObject> fill)
		{
			bool asset = go.asset;
			go.asset = true;
			fill?.Invoke(go);
			go.asset = asset;
			go.Wake();
		}

		/// <summary>The live, active object of that name in the scene, none made.</summary>
		public static GameObject Live(string name)
		{
			foreach (var go in objects)
				if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		/// <summary>Runs one frame: Start, Update, due invokes, tweens, due destroys, then the end of the frame.</summary>
		public static void Step()
		{
			clock += FrameTime;
			foreach (var mb in Behaviours())
				if (!mb.started) { mb.started = true; Call(mb, "Start"); }
			foreach (var mb in Behaviours())
				if (mb.started) Call(mb, "Update");
			foreach (var inv in invokes.ToArray())
				if (inv.due <= clock + 1e-6) { invokes.Remove(inv); if (!inv.target.destroyed) Call(inv.target, inv.method); }
			foreach (var t in tweens.ToArray()) t.Advance(FrameTime);
			EndOfFrame();
		}

		public static void Run(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n; i++) Step();
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (var go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (var c in go.components.ToArray())
						if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed) list.Add(mb);
			return list;
		}

		internal static void Invoke(MonoBehaviour mb, string method, float delay)
		{
			if (Find(mb.GetType(), method, 0) == null) { Log($"Trying to Invoke method: {mb.GetType().Name}.{method} couldn't be called."); return; }
			invokes.Add((mb, method, clock + delay));
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (obj is null || obj.destroyed) return;
			destroys.Add((obj, clock + delay));
		}

		internal static void LoadScene(string name) { pendingScene = name; }

		/// <summary>The end of a frame: destroys that are due, then a scene load asked for.</summary>
		public static void EndOfFrame()
		{
			foreach (var d in destroys.ToArray())
				if (d.due <= clock + 1e-6) { destroys.Remove(d); DestroyNow(d.target); }
			if (pendingScene == null) return;
			string name = pendingScene;
			pendingScene = null;
			foreach (var go in objects.ToArray())
				if (go.transform.parent == null && !go.keep) DestroyNow(go);
			gone.Clear();
			invokes.RemoveAll(i => i.target.destroyed);
			SceneManager.active = new Scene(name);
			Log($"Scene loaded: {name}");
			SceneManager.RaiseLoaded();
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (var c in go.components.ToArray()) DestroyNow(c);
				go.destroyed = true;
				objects.Remove(go);
				go.transform.parent = null;
				gone.Add(go.name);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb)
				{
					if (mb.enabled && mb.awoken && c.gameObject.activeInHierarchy) Call(mb, "OnDisable");
					if (mb.awoken) Call(mb, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		internal static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>A method by name whatever its access, with no parameter (args 0) or one (args 1), as Unity finds messages.</summary>
		internal static MethodInfo Find(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out var found)) return found;
			for (var t = type; t != null && found == null; t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == args) { found = m; break; }
			if (found == null && args == 1) found = Find(type, name, 0);
			return methods[(type, name, args)] = found;
		}

		/// <summary>Calls a script's method by name; an exception is logged and play goes on, as in Unity's console.</summary>
		internal static bool Call(object target, string name, object arg = null, bool hasArg = false)
		{
			var m = Find(target.GetType(), name, hasArg ? 1 : 0);
			if (m == null) return false;
			try { m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Error(e.InnerException); }
			catch (ArgumentException e) { Error(e); }
			return true;
		}

		/// <summary>Calls the script's method of that name with the argument, if it has one (the host's contacts).</summary>
		public static bool Message(object target, string name, object arg) => Call(target, name, arg, true);

		public static void Error(Exception e)
		{
			var frame = new System.Diagnostics.StackTrace(e, true).GetFrame(0);
			string where = frame?.GetMethod() == null ? "" : $" ({frame.GetMethod().DeclaringType?.Name}.{frame.GetMethod().Name}{(frame.GetFileLineNumber() > 0 ? ":" + frame.GetFileLineNumber() : "")})";
			Log($"{e.GetType().Name}: {e.Message}{where}");
		}

		/// <summary>Empties the scene, the clock, the queues and the input, for a host that starts the game again in the same process.</summary>
		public static void Reset()
		{
			foreach (var go in objects.ToArray()) DestroyNow(go);
			gone.Clear(); invokes.Clear(); destroys.Clear(); tweens.Clear();
			pendingScene = null; clock = 0;
			Input.acceleration = Vector3.zero;
			Input.pointerHeld = false;
		}
	}
}
