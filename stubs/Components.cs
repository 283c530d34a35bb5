// Stand-in for the Unity engine's built-in components (camera, renderer, animation, physics, nav
// mesh agent, UI text). Plain state holders: nothing is drawn, animated or simulated.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Color backgroundColor;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color> ();

		public Material ()
		{
		}

		public Material (Material source)
		{
			colors = new Dictionary<string, Color> (source.colors);
		}

		public Color color { get { return GetColor ("_Color"); } set { SetColor ("_Color", value); } }

		public void SetColor (string propertyName, Color value)
		{
			colors [propertyName] = value;
		}

		public Color GetColor (string propertyName)
		{
			colors.TryGetValue (propertyName, out Color value);
			return value;
		}
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		/// <summary>
		/// material returns the shared material itself, unlike Unity, which gives the renderer its
		/// own copy on first read.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
	}

	public class ParticleSystem : Component
	{
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object> ();

		public void SetBool (string name, bool value)
		{
			parameters [name] = value;
		}

		public bool GetBool (string name)
		{
			return parameters.TryGetValue (name, out object value) && (bool)value;
		}

		public void SetFloat (string name, float value)
		{
			parameters [name] = value;
		}

		public float GetFloat (string name)
		{
			return parameters.TryGetValue (name, out object value) ? (float)value : 0;
		}

		internal override Component CopyFor (GameObject owner)
		{
			Animator copy = (Animator)base.CopyFor (owner);
			copy.parameters = new Dictionary<string, object> (parameters);
			return copy;
		}
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public AnimationState this [string name] {
			get {
				// An unknown name adds and returns a new state with speed 1, unlike Unity, which
				// returns null for a clip it lacks.
				if (!states.ContainsKey (name))
					states [name] = new AnimationState ();
				return states [name];
			}
		}

		internal override Component CopyFor (GameObject owner)
		{
			Animation copy = (Animation)base.CopyFor (owner);
			copy.states = new Dictionary<string, AnimationState> ();
			foreach (KeyValuePair<string, AnimationState> state in states)
				copy [state.Key].speed = state.Value.speed;
			return copy;
		}
	}

	// Velocity and forces are kept, not simulated.
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 velocity;
		public Vector3 addedForce;

		public void AddForce (Vector3 force)
		{
			addedForce = addedForce + force;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size;
	}

	// Made by the host for an OnCollisionEnter contact.
	public class Collision
	{
		public GameObject gameObject;
	}

	public class NavMeshAgent : Behaviour
	{
		public bool isStopped;

		public void Stop ()
		{
			isStopped = true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
