// Stand-in for the Unity engine: objects, game objects, components, transforms and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized]
		internal bool _destroyed;

		[NonSerialized]
		private string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		private static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o._destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
			{
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		/// <summary>
		/// Returns only the name, where Unity's Object.ToString gives the name followed by the type
		/// in parentheses.
		/// </summary>
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original) where T : Object
		{
			return Engine.Clone(original, null, null, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Engine.Clone(original, position, rotation, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return Engine.Clone(original, position, rotation, parent);
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			if (t > 0)
			{
				Engine.Schedule(t, () => Engine.Destroy(obj, false));
			}
			else
			{
				Engine.Destroy(obj, false);
			}
		}

		public static void DestroyImmediate(Object obj)
		{
			Engine.Destroy(obj, true);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			// The root of the target's hierarchy is moved whatever the target is; Unity applies
			// DontDestroyOnLoad only to root objects and warns for others.
			var go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject._scene = Engine.DontDestroyScene;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			return Engine.FindObjects(type).FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.FindObjects(typeof(T)).Cast<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		[NonSerialized]
		internal List<Component> _components = new List<Component>();

		[NonSerialized]
		internal bool _activeSelf = true;

		[NonSerialized]
		internal int _scene;

		/// <summary>
		/// A plain field with no check, so any string is accepted; Unity throws when the tag is not
		/// defined.
		/// </summary>
		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)Activator.CreateInstance(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform), true);
			transform._gameObject = this;
			_components.Add(transform);
			_scene = Engine.Register(this);
			foreach (var type in components.Where(t => t != typeof(RectTransform)))
			{
				AddComponent(type);
			}
		}

		internal GameObject(Type transformType, string name)
		{
			this.name = name;
			transform = (Transform)Activator.CreateInstance(transformType, true);
			transform._gameObject = this;
			_components.Add(transform);
			_scene = Engine.PrefabScene;
		}

		public bool activeSelf { get { return _activeSelf; } }

		public bool activeInHierarchy
		{
			get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool InScene { get { return transform.root.gameObject._scene != Engine.PrefabScene && !_destroyed; } }

		public void SetActive(bool value)
		{
			if (_activeSelf == value)
			{
				return;
			}
			var wasActive = activeInHierarchy;
			_activeSelf = value;
			Engine.ActiveChanged(this, wasActive);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(require.type) == null)
				{
					AddComponent(require.type);
				}
			}
			var component = (Component)Activator.CreateInstance(type, true);
			component._gameObject = this;
			_components.Add(component);
			Engine.ComponentAdded(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return _components.Where(c => !c._destroyed).OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(Type type)
		{
			return _components.FirstOrDefault(c => !c._destroyed && type.IsInstanceOfType(c));
		}

		public T[] GetComponents<T>()
		{
			return _components.Where(c => !c._destroyed).OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		private static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !go.activeInHierarchy)
			{
				return;
			}
			found.AddRange(go.GetComponents<T>());
			foreach (var child in go.transform._children.ToList())
			{
				Collect(child.gameObject, includeInactive, found);
			}
		}

		/// <summary>
		/// Walks up through inactive parents as well; Unity's default GetComponentInParent skips
		/// components on inactive objects.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (var t = transform; t != null; t = t.parent)
			{
				var c = t.gameObject.GetComponent<T>();
				if (c != null)
				{
					return c;
				}
			}
			return default(T);
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (var behaviour in _components.OfType<MonoBehaviour>().ToList())
			{
				if (!behaviour._destroyed)
				{
					Engine.Call(behaviour, methodName, value);
				}
			}
		}
	}

	public class Component : Object
	{
		[NonSerialized]
		internal GameObject _gameObject;

		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject.transform; } }
		public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }
		public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return _gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return _gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return _gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return _gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return _gameObject.GetComponentInParent<T>(); }
		public void SendMessage(string methodName, object value = null) { _gameObject.SendMessage(methodName, value); }

		internal virtual void EngineAwake()
		{
		}
	}

	public class Behaviour : Component
	{
		private bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled != value)
				{
					_enabled = value;
					Engine.EnabledChanged(this);
				}
			}
		}

		public bool isActiveAndEnabled { get { return _enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized]
		internal bool _awakened, _onEnableCalled, _started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines(this);
		}
	}

	public class Transform : Component
	{
		[NonSerialized]
		internal Transform _parent;

		[NonSerialized]
		internal List<Transform> _children = new List<Transform>();

		private Vector3 _localPosition;

		/// <summary>
		/// Kept apart from the parent, so a child's rotation never follows its parent's, unlike
		/// Unity, where rotation is in world space and combines with the parents'.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// World position is the parent's position plus the local offset, ignoring parent rotation
		/// and scale, which Unity's Transform applies.
		/// </summary>
		public Vector3 position
		{
			get { return _parent == null ? _localPosition : _parent.position + _localPosition; }
			set { _localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

		public Transform root { get { return _parent == null ? this : _parent.root; } }

		public Transform parent { get { return _parent; } set { SetParent(value); } }

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			var worldPosition = position;
			var wasActive = gameObject.activeInHierarchy;
			var wasInScene = gameObject.InScene;
			if (_parent != null)
			{
				_parent._children.Remove(this);
			}
			_parent = newParent;
			if (newParent != null)
			{
				newParent._children.Add(this);
			}
			// Only position is kept; Unity's SetParent with worldPositionStays also keeps world
			// rotation and scale.
			if (worldPositionStays)
			{
				position = worldPosition;
			}
			Engine.ParentChanged(gameObject, wasActive, wasInScene);
		}
	}

	public class RectTransform : Transform
	{
		public enum Axis { Horizontal, Vertical }

		public Vector2 sizeDelta;

		/// <summary>
		/// Writes the size straight into sizeDelta; in Unity sizeDelta equals the size only when
		/// the anchors coincide, since the size also spans the anchor distance.
		/// </summary>
		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			if (axis == Axis.Horizontal)
			{
				sizeDelta.x = size;
			}
			else
			{
				sizeDelta.y = size;
			}
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float _seconds;

		public WaitForSeconds(float seconds) { _seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour _owner;
		internal IEnumerator _routine;
		internal float _waitUntil;
		internal int _resumeFrame;
		internal bool _done;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class PropertyAttribute : Attribute
	{
	}

	public class HeaderAttribute : PropertyAttribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type type) { this.type = type; }
	}
}
