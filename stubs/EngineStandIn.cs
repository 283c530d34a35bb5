// Host side of the engine stand-in (not Unity API): runs the frames as Unity's player loop would,
// empties the scene, and presses keys. Triggers and collisions are the host's: it sends
// OnTriggerEnter or OnCollisionEnter to the object that is touched.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class EngineStandIn
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due, rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		static readonly List<Object> doomed = new List<Object> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal static string activeScene = "", sceneToLoad;
		// What OnGUI drew in the last step.
		public static readonly List<string> Labels = new List<string> ();

		// One frame: Awake and OnEnable of new components, Start, Update, due invokes, LateUpdate,
		// OnGUI; then destroys and a scene load take effect.
		public static void Step (float deltaTime)
		{
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Labels.Clear ();
			foreach (MonoBehaviour b in Behaviours ().Where (b => b.pending)) {
				b.pending = false;
				Wake (b);
			}
			Run (b => !b.started, b => {
				b.started = true;
				Call (b, "Start");
			});
			Run (b => b.started, b => Call (b, "Update"));
			RunInvokes ();
			Run (b => b.started, b => Call (b, "LateUpdate"));
			Run (b => b.started, b => Call (b, "OnGUI"));
			foreach (Object obj in doomed)
				Remove (obj);
			doomed.Clear ();
			Input.down.Clear ();
			Input.up.Clear ();
			if (sceneToLoad != null) {
				foreach (GameObject obj in objects.ToArray ())
					Remove (obj);
				invokes.Clear ();
				activeScene = sceneToLoad;
				sceneToLoad = null;
			}
		}

		public static void Reset ()
		{
			objects.Clear ();
			invokes.Clear ();
			doomed.Clear ();
			Labels.Clear ();
			Input.down.Clear ();
			Input.up.Clear ();
			PlayerPrefs.DeleteAll ();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			activeScene = "";
			sceneToLoad = null;
			GoogleMobileAds.Api.InterstitialAd.ShowCount = GoogleMobileAds.Api.BannerView.ShowCount = 0;
		}

		// The key is down in the next step.
		public static void PressKey (KeyCode key)
		{
			Input.down.Add (key);
		}

		public static void ReleaseKey (KeyCode key)
		{
			Input.up.Add (key);
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
		}

		// Only enabled components of active objects get the calls.
		static void Run (Func<MonoBehaviour, bool> when, Action<MonoBehaviour> call)
		{
			foreach (MonoBehaviour b in Behaviours ())
				if (b.awoken && b.enabled && b.gameObject.activeInHierarchy && when (b))
					call (b);
		}

		static void Wake (MonoBehaviour b)
		{
			if (!b.gameObject.activeInHierarchy)
				return;
			if (!b.awoken) {
				b.awoken = true;
				Call (b, "Awake");
			}
			if (b.enabled && b.gameObject.activeInHierarchy)
				Call (b, "OnEnable");
		}

		// SetActive(true) wakes the components that a step has already seen.
		internal static void Activated (Transform root)
		{
			if (!root.gameObject.activeInHierarchy)
				return;
			foreach (Component c in root.gameObject.components.ToArray ())
				if (c is MonoBehaviour b && !b.pending)
					Wake (b);
			foreach (Transform child in root.children.ToArray ())
				Activated (child);
		}

		// Nothing fires while the time scale is 0.
		static void RunInvokes ()
		{
			while (Time.timeScale > 0) {
				Invocation next = invokes.Where (i => i.due <= Time.time).OrderBy (i => i.due).FirstOrDefault ();
				if (next == null)
					return;
				if (next.rate > 0)
					next.due += next.rate;
				else
					invokes.Remove (next);
				if (next.target)
					Call (next.target, next.method);
				else
					invokes.Remove (next);
			}
		}

		// Calls a method of that name with 0 or 1 parameter, any access; false if there is none.
		internal static bool Call (Component target, string name, object value = null)
		{
			MethodInfo method = Method (target.GetType (), name);
			if (method == null)
				return false;
			try {
				method.Invoke (target, method.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
			return true;
		}

		static MethodInfo Method (Type type, string name)
		{
			if (!methods.TryGetValue ((type, name), out MethodInfo found)) {
				for (Type t = type; found == null && t != typeof (Component); t = t.BaseType)
					found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name && !m.IsGenericMethod && m.GetParameters ().Length <= 1);
				methods [(type, name)] = found;
			}
			return found;
		}

		internal static void Destroy (Object obj)
		{
			if (obj)
				doomed.Add (obj);
		}

		static void Remove (Object obj)
		{
			obj.destroyed = true;
			if (obj is Component c) {
				c.gameObject.components.Remove (c);
				return;
			}
			GameObject o = (GameObject)obj;
			foreach (Transform child in o.transform.children.ToArray ())
				Remove (child.gameObject);
			if (o.transform.parent != null)
				o.transform.parent.children.Remove (o.transform);
			foreach (Component part in o.components)
				part.destroyed = true;
			objects.Remove (o);
		}
	}
}
