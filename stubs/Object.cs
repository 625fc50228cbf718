// Stand-in for the Unity engine API (UnityEngine, 4.x): objects, components and the transform,
// with only the members that the scripts in src/ and the host in play/ call. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class CharacterController : Collider {
	}

	public class Camera : Behaviour {
	}

	public class Material {
		public Color color;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; }
		private List<Component> lComponents = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive (bool value) {
			// Only the flag changes here. Unity also calls OnEnable or OnDisable on the object's
			// scripts and deactivates its children in the hierarchy.
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T lComponent = new T();
			lComponent.gameObject = this;
			lComponents.Add(lComponent);
			return lComponent;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component lComponent in lComponents) {
				if (lComponent is T) return (T)lComponent;
			}
			return null;
		}

		public T[] GetComponents<T> () where T : Component {
			List<T> lFound = new List<T>();
			foreach (Component lComponent in lComponents) {
				if (lComponent is T) lFound.Add((T)lComponent);
			}
			return lFound.ToArray();
		}
	}

	public class Transform : Component {
		/// <summary>
		/// This is a plain field, so setting it never moves child transforms. In Unity, moving a
		/// parent moves its children.
		/// </summary>
		public Vector3 position;
		// Kept as the engine keeps it: Rotate multiplies on the right and never flips the sign.
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		private Transform lParent;
		private List<Transform> lChildren = new List<Transform>();

		public Transform parent {
			get { return lParent; }
			set {
				if (lParent != null) lParent.lChildren.Remove(this);
				lParent = value;
				if (value != null) value.lChildren.Add(this);
			}
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Transform FindChild (string name) {
			foreach (Transform lChild in lChildren) {
				if (lChild.name == name) return lChild;
			}
			return null;
		}

		public void Rotate (Vector3 eulers) {
			rotation = rotation * Quaternion.Euler(eulers);
		}

		public void Rotate (Vector3 axis, float angle) {
			rotation = rotation * Quaternion.AngleAxis(angle, axis);
		}
	}
}
