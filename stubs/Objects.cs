// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform): only what the game's scripts call. EngineStandIn runs the life cycle.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// A destroyed object counts as null, as in Unity.
		public static implicit operator bool (Object exists)
		{
			return !ReferenceEquals (exists, null) && !exists.destroyed;
		}

		public static bool operator == (Object x, Object y)
		{
			bool a = x, b = y;
			return a == b && (!a || ReferenceEquals (x, y));
		}

		public static bool operator != (Object x, Object y)
		{
			return !(x == y);
		}

		public static void Destroy (Object obj)
		{
			EngineStandIn.Destroy (obj);
		}

		public static T Instantiate<T> (T original) where T : Object
		{
			// Only a GameObject original works here, and a component throws an
			// InvalidCastException, unlike Unity, which clones the component's object and returns
			// the copied component.
			return (T)(Object)((GameObject)(Object)original).Clone ();
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Clone ();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Active objects only; a derived type matches.
		public static T FindObjectOfType<T> () where T : Object
		{
			foreach (GameObject obj in EngineStandIn.objects)
				if (obj.activeInHierarchy)
					foreach (Component c in obj.components)
						if (c is T found)
							return found;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		internal bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			EngineStandIn.objects.Add (this);
		}

		public void SetActive (bool value)
		{
			// Only a change from inactive to active wakes components here, and going inactive
			// calls no OnDisable, unlike Unity.
			bool wasActive = activeInHierarchy;
			active = value;
			if (!wasActive && activeInHierarchy)
				EngineStandIn.Activated (transform);
		}

		public bool CompareTag (string tag)
		{
			return this.tag == tag;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default (T);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			// Awake and OnEnable wait for the next step and RequireComponent adds nothing, unlike
			// Unity, which adds required components and calls Awake and OnEnable inside
			// AddComponent on an active object.
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		// Calls the method on every component that has it; an inactive object gets nothing. As in
		// Unity, a receiver's exception is logged and the sender goes on.
		public void SendMessage (string methodName, object value = null)
		{
			if (!activeInHierarchy)
				return;
			bool received = false;
			foreach (Component c in components.ToArray ()) {
				try {
					received |= EngineStandIn.Call (c, methodName, value);
				} catch (System.Exception e) {
					received = true;
					Debug.LogError (e);
				}
			}
			if (!received)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			// Any tag string is accepted and the first active match is returned, whereas Unity
			// throws for a tag not defined in the project.
			return EngineStandIn.objects.Find (o => o.activeInHierarchy && o.tag == tag);
		}

		public static GameObject Find (string name)
		{
			return EngineStandIn.objects.Find (o => o.activeInHierarchy && o.name == name);
		}

		internal GameObject Clone ()
		{
			GameObject copy = CloneTree (null);
			copy.name = name + "(Clone)";
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			return copy;
		}

		GameObject CloneTree (Transform parent)
		{
			GameObject copy = new GameObject (name) { tag = tag, active = active };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
				if (!(c is Transform))
					copy.components.Add (c.CopyFor (copy));
			foreach (Transform child in transform.children)
				child.gameObject.CloneTree (copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public bool CompareTag (string tag)
		{
			return gameObject.CompareTag (tag);
		}

		public void SendMessage (string methodName, object value = null)
		{
			gameObject.SendMessage (methodName, value);
		}

		internal virtual Component CopyFor (GameObject owner)
		{
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// Added since the last step: Awake and OnEnable wait for the next one.
		internal bool pending = true, awoken, started;

		public void Invoke (string methodName, float time)
		{
			EngineStandIn.invokes.Add (new EngineStandIn.Invocation { target = this, method = methodName, due = Time.time + time });
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			EngineStandIn.invokes.Add (new EngineStandIn.Invocation { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			EngineStandIn.invokes.RemoveAll (i => ReferenceEquals (i.target, this) && i.method == methodName);
		}

		public bool IsInvoking (string methodName)
		{
			return EngineStandIn.invokes.Exists (i => ReferenceEquals (i.target, this) && i.method == methodName);
		}

		internal override Component CopyFor (GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CopyFor (owner);
			copy.pending = true;
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	// Position and rotation carry to children; scale does not.
	public class Transform : Component
	{
		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		// Setting the parent keeps the world pose.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public int childCount { get { return children.Count; } }
		public Vector3 right { get { return rotation * new Vector3 (1, 0, 0); } }
		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void Rotate (Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		}

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			float length = Vector3.Distance (d, Vector3.zero);
			if (length > 0)
				rotation = Quaternion.Euler (-(float)System.Math.Asin (d.y / length) * Quaternion.Deg, (float)System.Math.Atan2 (d.x, d.z) * Quaternion.Deg, 0);
		}
	}
}
