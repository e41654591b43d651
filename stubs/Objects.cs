// Stand-in for the engine (UnityEngine): not the engine's code. The scene is a list of root objects held
// in memory; the host (example, tests) builds it and calls the scripts' messages, as the engine would.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>The host's scene: its root objects. Stand-in only; the engine loads scenes instead.</summary>
	public static class Scene {
		internal static readonly List<GameObject> roots = new List<GameObject> ();

		public static GameObject[] GetRootGameObjects () {
			return roots.ToArray ();
		}

		/// <summary>Empties the scene, so the host can begin from nothing.</summary>
		public static void Clear () {
			roots.Clear ();
		}
	}

	public class Object {
		public string name;

		/// <summary>
		/// Copies a GameObject with its children and components; references inside the copied hierarchy
		/// point at the copies. The copy is named original.name + "(Clone)" and put at the scene root.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var copies = new Dictionary<Object, Object> ();
			GameObject copy = Copy ((GameObject)original, copies);
			foreach (Component component in copies.Values.OfType<Component> ()) {
				for (System.Type type = component.GetType (); type != null; type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (field.GetValue (component) is Object target && copies.TryGetValue (target, out Object mapped)) {
							field.SetValue (component, mapped);
						}
					}
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.parent = null;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Takes a GameObject out of the scene. The engine waits for the end of the frame; this stand-in has
		/// no frames and does it at once.
		/// </summary>
		public static void Destroy (Object obj) {
			GameObject gameObject = (GameObject)obj;
			gameObject.transform.SetParentLocal (null);
			Scene.roots.Remove (gameObject);
		}

		static GameObject Copy (GameObject original, Dictionary<Object, Object> copies) {
			var copy = new GameObject (original.name, false);
			copy.activeSelf = original.activeSelf;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copies [original] = copy;
			copies [original.transform] = copy.transform;
			foreach (Component component in original.components) {
				Component clone = component.Clone ();
				copy.components.Add (clone);
				copies [component] = clone;
			}
			foreach (Transform child in original.transform.children) {
				Copy (child.gameObject, copies).transform.SetParentLocal (copy.transform);
			}
			return copy;
		}
	}

	public class GameObject : Object {
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		public bool activeSelf { get; internal set; } = true;

		public GameObject (string name) : this (name, true) {
		}

		internal GameObject (string name, bool inScene) {
			this.name = name;
			transform = new Transform { gameObject = this };
			if (inScene) {
				Scene.roots.Add (this);
			}
		}

		/// <summary>An active object of that name anywhere in the scene, else null.</summary>
		public static GameObject Find (string name) {
			return Scene.roots.Select (root => Find (root.transform, name)).FirstOrDefault (found => found != null);
		}

		static GameObject Find (Transform start, string name) {
			if (!start.gameObject.activeSelf) {
				return null;
			}
			if (start.gameObject.name == name) {
				return start.gameObject;
			}
			return start.children.Select (child => Find (child, name)).FirstOrDefault (found => found != null);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public void SendMessage (string methodName) {
			Send (methodName, new object[0]);
		}

		/// <summary>Calls the method of that name, private or not, on each of the object's components.</summary>
		public void SendMessage (string methodName, object value) {
			Send (methodName, new[] { value });
		}

		void Send (string methodName, object[] arguments) {
			foreach (Component component in components.ToList ()) {
				MethodInfo method = component.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault (m => m.Name == methodName && m.GetParameters ().Length == arguments.Length);
				method?.Invoke (component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		internal Component Clone () {
			return (Component)MemberwiseClone ();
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

	public class BoxCollider : Collider {
	}

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect (0, 0, 1, 1);
		public float aspect = 16f / 9f;

		/// <summary>The Camera of the object named "Main Camera".</summary>
		public static Camera main {
			get { return GameObject.Find ("Main Camera")?.GetComponent<Camera> (); }
		}
	}
}
