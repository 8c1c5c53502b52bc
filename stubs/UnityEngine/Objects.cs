// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour and
// MonoBehaviour, with Instantiate cloning a whole hierarchy. Messages are sent by Engine.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type Type;
		public RequireComponent(Type type) { Type = type; }
	}

	public class Object
	{
		internal bool destroyed, doomed;
		string m_name = "";

		public virtual string name { get { return m_name; } set { m_name = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		// A destroyed object equals null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		/// <summary>
		/// Only the name is returned here, while Unity's Object.ToString adds the type's full name
		/// in parentheses after the name, as in "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Cloner.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, position, rotation); }
		public static void Destroy(Object obj) { Engine.QueueDestroy(obj); }
		/// <summary>
		/// Here any object's root is marked as kept. Unity applies DontDestroyOnLoad only to root
		/// GameObjects or components on them, and warns instead of keeping a child's root.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab, keep;
		[SerializeField] bool m_active = true;
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
		}
		internal GameObject(string name, bool clone)
		{
			this.name = name;
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_active; } }
		public bool activeInHierarchy
		{
			get
			{
				Transform p = transform.parent;
				return m_active && !destroyed && (p == null ? !prefab : p.gameObject.activeInHierarchy);
			}
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			m_active = value;
			Engine.Sync(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(r.Type) == null)
					Attach((Component)Activator.CreateInstance(r.Type, true));
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Engine.Sync(this);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			}
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);
		}

		// Only active objects are searched, as the engine does.
		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> found)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.components)
			{
				if (c is T && !c.destroyed)
					found.Add((T)(object)c);
			}
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, found);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public Renderer renderer { get { return go.renderer; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Collider collider { get { return go.collider; } }
		public Animation animation { get { return go.animation; } }
		public AudioSource audio { get { return go.audio; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_enabled = true;
		internal bool awoken, onEnabled, started;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value)
					return;
				m_enabled = value;
				Engine.Sync(go);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
	}

	// Clones a hierarchy: every object and component, with the fields the engine would save, and
	// references into the hierarchy pointed at the clone.
	static class Cloner
	{
		public static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = MakeObjects(source, null, map);
			root.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
			{
				if (pair.Key is Component)
					CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
			}
			Transform t = root.transform;
			t.localPosition = position ?? source.transform.position;
			t.localRotation = rotation ?? source.transform.rotation;
			Engine.Sync(root);
			return map[original];
		}

		static GameObject MakeObjects(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(source.name, true) { layer = source.layer, tag = source.tag };
			map[source] = clone;
			foreach (Component c in source.components)
			{
				if (c.destroyed)
					continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				clone.Attach(copy);
				map[c] = copy;
			}
			CopyFields(source, clone, typeof(GameObject), map);
			Engine.objects.Add(clone);
			if (parent != null)
				clone.transform.Join(parent);
			foreach (Transform child in source.transform.children)
				MakeObjects(child.gameObject, clone.transform, map);
			return clone;
		}

		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
		{
			for (; type != null && type != typeof(object); type = type.BaseType)
			{
				foreach (var f in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public |
					System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				{
					bool saved = (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false);
					if (saved && Saves(f.FieldType))
						f.SetValue(to, Copy(f.GetValue(from), map));
				}
			}
		}

		static bool Saves(Type t)
		{
			if (t.IsArray)
				return Saves(t.GetElementType());
			// Nested lists and jagged arrays pass this test through the recursion and are copied
			// on Instantiate, while Unity's serializer does not save them.
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Saves(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) ||
				(t.IsValueType && t.Namespace == "UnityEngine") || t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object Copy(object value, Dictionary<Object, Object> map)
		{
			// A null field holding a Serializable class stays null in the clone. Unity's
			// serializer instead gives such a field a new instance, because it does not keep null
			// for custom classes.
			if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
				return value;
			Object o = value as Object;
			if (!ReferenceEquals(o, null))
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Type t = value.GetType();
			if (t.IsArray)
			{
				Array a = (Array)value, b = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					b.SetValue(Copy(a.GetValue(i), map), i);
				return b;
			}
			if (value is System.Collections.IList && t.IsGenericType)
			{
				System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(t);
				foreach (object item in (System.Collections.IList)value)
					list.Add(Copy(item, map));
				return list;
			}
			if (t.IsValueType && t.Namespace == "UnityEngine")
				return value;
			object copy = t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) :
				System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			CopyFields(value, copy, t, map);
			return copy;
		}
	}
}
