// Stand-in for the Unity 4 engine (a host these machines lack): scene objects and their components,
// as far as the game's scripts and the player example use them. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		/// <summary>
		/// Each component keeps a name of its own, null unless set, unlike Unity, where a
		/// component's name is that of its GameObject.
		/// </summary>
		public string name { get; set; }

		public static Object Instantiate(Object original)
		{
			// Only a GameObject may be passed here and to the overload below; the cast throws for
			// a component, which Unity also accepts and clones along with its object.
			GameObject template = (GameObject)original;
			return Instantiate(original, template.transform.position, template.transform.rotation);
		}

		// Copies a GameObject template into the scene as "<name>(Clone)" with a copy of each component.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject template = (GameObject)original;
			GameObject copy = new GameObject(template.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in template.components.Skip(1))
				copy.Attach(c.Copy());
			return copy;
		}

		// Takes effect at the end of the frame; the object stops getting messages at once.
		public static void Destroy(Object obj)
		{
			// With no == overload here, a destroyed object is not null and is queued again, unlike
			// Unity, where a destroyed Object compares equal to null.
			if (obj == null)
				return;
			obj.destroyed = true;
			Engine.destroyQueue.Add(obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, template;

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			foreach (Component c in components.ToArray())
				Engine.Send(c, value ? "OnEnable" : "OnDisable", null, true);
		}

		// Active scene objects only.
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		// A component that the type requires is added first when it is absent.
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponents(required.type).Length == 0)
					AddComponent(required.type);
			return Attach((Component)Activator.CreateInstance(type));
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (!template) {
				Engine.Send(c, "Awake");
				Engine.Send(c, "OnEnable");
			}
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponents(typeof(T)).FirstOrDefault();
		}

		public Component[] GetComponents(Type type)
		{
			return components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				Engine.Send(c, methodName, value);
		}
	}

	public class Component : Object
	{
		internal bool started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Camera camera { get { return gameObject.camera; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component[] GetComponents(Type type)
		{
			return gameObject.GetComponents(type);
		}

		internal Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			c.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting this sends no OnEnable or OnDisable, unlike Unity, which calls them when enabled
		/// changes on an active object.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	// No parents here, so the local position is the position.
	public sealed class Transform : Component
	{
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
	}
}
