// Stand-in of the Unity engine: the scene's objects, GameObjects and components, plain and in
// memory, without rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized]
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool IsNull(Object o) => (object)o == null || o.destroyed;

		// A destroyed object is false and equals null, as in Unity.
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>The first component of the type on a live, active GameObject.</summary>
		public static Object FindObjectOfType(Type type) => FindObjectsOfType<Component>().FirstOrDefault(type.IsInstanceOfType);

		public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
		{
			var found = new List<T>();
			foreach (var go in GameObject.scene.ToArray())
			{
				if (!includeInactive && !go.activeInHierarchy)
					continue;
				if (go is T g)
					found.Add(g);
				found.AddRange(go.components.OfType<T>());
			}
			return found.ToArray();
		}

		/// <summary>
		/// Copies a GameObject with its children and components; references inside the copied
		/// hierarchy point at the copies. For a component, gives the copy's matching one.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			var source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = Copy(source, map);
			foreach (var pair in map.Where(p => p.Key is Component))
				for (var type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (field.Attributes.HasFlag(FieldAttributes.NotSerialized)) continue;
						var value = field.GetValue(pair.Key);
						field.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out var mapped) ? mapped : value);
					}
			return (T)map[original];
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name, source.transform.GetType());
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (var component in source.components.Where(c => !(c is Transform)))
				map[component] = copy.AddComponent(component.GetType());
			foreach (var child in source.transform.children)
				Copy(child.gameObject, map).transform.SetParent(copy.transform);
			return copy;
		}

		/// <summary>Takes the object out of the scene and off its parent.</summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
			{
				go.transform.SetParent(null);
				GameObject.scene.Remove(go);
				foreach (var child in go.transform.children.ToArray())
					Destroy(child.gameObject);
				foreach (var component in go.components)
					component.destroyed = true;
			}
			else if (obj is Component c)
				c.gameObject.components.Remove(c);
			if ((object)obj != null)
				obj.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		/// <summary>Every GameObject that has not been destroyed.</summary>
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public override string name { get; set; }
		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			// A RectTransform among the types is the object's transform.
			transform = (Transform)Activator.CreateInstance(components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform));
			transform.gameObject = this;
			this.components.Add(transform);
			foreach (var type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
				AddComponent(type);
			scene.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		/// <summary>
		/// Makes the component, then fills its fields as Unity's serializer does: a null public
		/// field gets a new [Serializable] class, an empty array or List, or "".
		/// </summary>
		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			Fill(component);
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		static void Fill(object target)
		{
			foreach (var field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				var type = field.FieldType;
				if (field.Attributes.HasFlag(FieldAttributes.NotSerialized) || field.GetValue(target) != null)
					continue;
				if (type.IsArray)
					field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
				else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
					field.SetValue(target, Activator.CreateInstance(type));
				else if (type == typeof(string))
					field.SetValue(target, "");
				else if (type.IsClass && type.Attributes.HasFlag(TypeAttributes.Serializable) && !typeof(Object).IsAssignableFrom(type))
				{
					var value = Activator.CreateInstance(type);
					Fill(value);
					field.SetValue(target, value);
				}
			}
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>Finds an active object by its path from a root object, as "/SkySphere/Sun".</summary>
		public static GameObject Find(string path)
		{
			var names = path.TrimStart('/').Split('/');
			var found = scene.FirstOrDefault(go => go.transform.parent == null && go.name == names[0]);
			foreach (var name in names.Skip(1))
				found = found?.transform.children.FirstOrDefault(t => t.name == name)?.gameObject;
			return found != null && found.activeInHierarchy ? found : null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		/// <summary>This object's components first, then its children's in order.</summary>
		public T[] GetComponentsInChildren<T>() => InChildren().OfType<T>().ToArray();
		public Component[] GetComponentsInChildren(Type type) => InChildren().Where(type.IsInstanceOfType).ToArray();

		IEnumerable<Component> InChildren() =>
			gameObject.components.Concat(transform.children.SelectMany(child => child.InChildren()));
	}

	public class Transform : Component
	{
		[NonSerialized]
		Transform parentTransform;
		[NonSerialized]
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent { get => parentTransform; set => SetParent(value); }
		public Transform root => parentTransform == null ? this : parentTransform.root;

		// Positions are kept in world space, so a new parent leaves the world position as it is.
		public void SetParent(Transform parent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = parent;
			parent?.children.Add(this);
		}

		public Transform GetChild(int index) => children[index];

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

		/// <summary>Turns by Euler angles in degrees, about the object's own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}
}
