// Stand-in for the Unity engine: the scene's objects, their components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Only a null reference is false here; in Unity a destroyed object also tests false.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return (object)o != null;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.scene)
				if (go.activeInHierarchy)
					found.AddRange(go.components.FindAll(type.IsInstanceOfType));
			return found.ToArray();
		}

		/// <summary>
		/// Unity's Destroy also takes components and assets and removes them after the current
		/// frame; this stub casts to GameObject, so anything else fails, and removes it at once.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = (GameObject)obj;
			go.transform.SetParent(null);
			Engine.Remove(go);
		}

		// Clones the whole hierarchy; references into the original's hierarchy are pointed at their clones.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
			GameObject clone = Copy((original as GameObject).transform, null, clones);
			foreach (Object copy in clones.Values)
				if (copy is Component && !(copy is Transform))
					for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue(copy, Remap(f.GetValue(copy), clones));
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone as T;
		}

		static GameObject Copy(Transform original, Transform parent, Dictionary<Object, Object> clones)
		{
			// The clone keeps the original's name, whereas Unity appends "(Clone)" to an
			// instantiated object's name.
			GameObject go = new GameObject(original.name);
			go.tag = original.gameObject.tag;
			go.SetActive(original.gameObject.activeSelf);
			go.transform.SetParent(parent);
			go.transform.localPosition = original.localPosition;
			go.transform.localRotation = original.localRotation;
			go.transform.localScale = original.localScale;
			clones[original.gameObject] = go;
			clones[original] = go.transform;
			foreach (Component c in original.gameObject.components)
				if (!(c is Transform))
				{
					Component copy = (Component)c.MemberwiseClone();
					go.components.Add(copy);
					clones[c] = copy;
				}
			foreach (Transform child in original.children)
				Copy(child, go.transform, clones);
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> clones)
		{
			Object clone;
			if (value is Object && clones.TryGetValue((Object)value, out clone))
				return clone;
			Array array = value as Array;
			if (array == null)
				return value;
			array = (Array)array.Clone();
			for (int i = 0; i < array.Length; i++)
				array.SetValue(Remap(array.GetValue(i), clones), i);
			return array;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		internal bool inScene = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		/// <summary>
		/// Unity calls Awake, and OnEnable, at once on an active object here; this stub only
		/// attaches the component.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// Calls the named message, whatever its access, on each of the object's scripts.
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour)
					Engine.Send((MonoBehaviour)c, methodName, value);
		}

		internal IEnumerable<GameObject> Hierarchy()
		{
			yield return this;
			foreach (Transform child in transform.children.ToArray())
				foreach (GameObject part in child.gameObject.Hierarchy())
					yield return part;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field, so changing it calls no OnEnable or OnDisable, as Unity's enabled
		/// property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(this, routine);
		}

		public void StopAllCoroutines()
		{
			Engine.Stop(this);
		}
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Setting the parent keeps the world pose.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPosition + localRotation * new Vector3(point.x * localScale.x, point.y * localScale.y, point.z * localScale.z);
			return parentTransform == null ? p : parentTransform.TransformPoint(p);
		}

		Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = Quaternion.Inverse(localRotation) * ((parentTransform == null ? point : parentTransform.InverseTransformPoint(point)) - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public Vector3 InverseTransformDirection(Vector3 direction)
		{
			return Quaternion.Inverse(rotation) * direction;
		}

		public void LookAt(Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position = position + (relativeTo == Space.Self ? rotation * translation : translation);
		}
	}
}
