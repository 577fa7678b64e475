// Stands in for the Unity engine: scene objects, components and transforms, only what src/ and the start call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static GameObject Instantiate(GameObject original) { return Engine.Copy(original); }

		public static void Destroy(Object obj) { Engine.Destroy(obj as GameObject); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();

		/// <summary>A new object joins the scene, as in the engine.</summary>
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			AddComponent<Transform>();
			if (inScene) Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) { active = value; }

		/// <summary>A Transform added here (a RectTransform for UI) takes the place of the object's transform.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			if (c is Transform t)
			{
				if (transform != null) { t.parent = transform.parent; t.localPosition = transform.localPosition; transform.parent = null; components.Remove(transform); }
				transform = t;
			}
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (var c in components) if (c is T found) return found;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that no object carries gives an empty array in this stub; Unity throws when
			// the tag is not defined in the project, and this stub keeps no list of defined tags.
			return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		internal Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

		/// <summary>Stops that very enumerator; a new one stops nothing.</summary>
		public void StopCoroutine(IEnumerator routine) { Engine.routines.RemoveAll(r => r.routine == routine); }
	}

	public enum Space { World, Self }

	/// <summary>A child's position follows its parent's (by offset; parents here are not rotated).</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		/// <summary>
		/// relativeTo is ignored in this stub: the turn is always taken about the object's own
		/// axes, which matches Unity only for Space.Self, while Unity turns Space.World rotations
		/// about the world axes.
		/// </summary>
		public void Rotate(Vector3 eulers, Space relativeTo) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }

		public void LookAt(Vector3 target)
		{
			var d = target - position;
			var length = System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			if (length < 1e-6) return;
			rotation = Quaternion.Euler((float)(-System.Math.Asin(d.y / length) * 180 / System.Math.PI), (float)(System.Math.Atan2(d.x, d.z) * 180 / System.Math.PI), 0);
		}
	}

	public class RectTransform : Transform
	{
		public Vector3 localScale = new Vector3(1, 1, 1);
	}
}
