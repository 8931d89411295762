// Stand-in for the Unity 4 engine (UnityEngine), not the engine itself: objects, components and the
// transform hierarchy, in plain code, so that the game's scripts run headless.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Copies the original's object with its children and components; a field that refers to
		/// something inside the copied part is pointed at its copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = source.CopyTree(map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in map.Values.OfType<Component>())
			{
				for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object target;
						Object value = field.GetValue(component) as Object;
						if (value != null && map.TryGetValue(value, out target)) field.SetValue(component, target);
					}
				}
			}
			return map[original];
		}

		/// <summary>
		/// Takes the object and its children out at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Host.doomed.Add((GameObject)obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		/// <summary>
		/// True only when this object and all its parents are active.
		/// </summary>
		public bool active
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); }
			set { SetActive(value); }
		}

		public Animation animation { get { return Shortcut<Animation>(); } }

		public GUITexture guiTexture { get { return Shortcut<GUITexture>(); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			foreach (GameObject part in Tree()) foreach (Animation clips in part.components.OfType<Animation>()) clips.Wake();
		}

		/// <summary>
		/// Inactive children are left out.
		/// </summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			return Tree().Where(part => part.active).SelectMany(part => part.components).Where(type.IsInstanceOfType).ToArray();
		}

		/// <summary>
		/// Host side.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Host side.
		/// </summary>
		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// The component shortcuts add the component when the object has none.
		/// </summary>
		internal T Shortcut<T>() where T : Component, new()
		{
			return GetComponent<T>() ?? AddComponent<T>();
		}

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList()) foreach (GameObject part in child.gameObject.Tree()) yield return part;
		}

		internal GameObject CopyTree(Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name);
			copy.activeSelf = activeSelf;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (Component component in components.Skip(1))
			{
				Component copied = component.CopyTo(copy);
				copy.components.Add(copied);
				map[component] = copied;
			}
			foreach (Transform child in transform.children.ToList()) child.gameObject.CopyTree(map).transform.parent = copy.transform;
			return copy;
		}

		internal void Send(string message, params object[] args)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Receive(message, args);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public bool active { get { return gameObject.active; } set { gameObject.SetActive(value); } }

		public Animation animation { get { return gameObject.animation; } }

		public AudioSource audio { get { return gameObject.Shortcut<AudioSource>(); } }

		public Renderer renderer { get { return gameObject.Shortcut<Renderer>(); } }

		internal virtual Component CopyTo(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>
		/// Runs the coroutine up to its first yield at once.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Resume(new Host.Routine { owner = this, body = routine });
		}

		/// <summary>
		/// Calls the message whatever its access; one that returns IEnumerator runs as a coroutine.
		/// </summary>
		internal void Receive(string message, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			IEnumerator routine = method == null ? null : method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
			if (routine != null) StartCoroutine(routine);
		}

		internal override Component CopyTo(GameObject owner)
		{
			var copy = (MonoBehaviour)base.CopyTo(owner);
			copy.started = false;
			return copy;
		}
	}

	public enum Space
	{
		World,
		Self
	}

	public sealed class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>
		/// Host side; the local position and rotation are kept.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void Rotate(Vector3 eulerAngles)
		{
			Rotate(eulerAngles, Space.Self);
		}

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
		}
	}
}
