// Stand-in for the Unity engine: the scene's objects, components and assets that game.cs, field.cs and the
// host use. The scene is static, as in the engine; the host empties it before it builds one.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class GameObject {
		public static readonly List<GameObject> scene = new List<GameObject>();
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		private readonly List<Component> components = new List<Component>();
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}
		public static GameObject Find(string name) {
			return scene.Find(o => o.name == name);
		}
		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			foreach(var c in components) if(c is T t) return t;
			return null;
		}
	}
	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}
	public class Behaviour : Component {
	}
	public class MonoBehaviour : Behaviour {
	}
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public void LookAt(Vector3 target) {
			double dx = target.x - position.x, dy = target.y - position.y, dz = target.z - position.z;
			rotation = new Quaternion((float)(-Math.Atan2(dy, Math.Sqrt(dx * dx + dz * dz)) * 180 / Math.PI), (float)(Math.Atan2(dx, dz) * 180 / Math.PI), 0);
		}
		public void Rotate(float x, float y, float z) {
			rotation = new Quaternion(rotation.x + x, rotation.y + y, rotation.z + z);
		}
	}
	/// <summary>
	/// An orthographic camera looking along +z with no rotation; orthographicSize is half the screen's
	/// height in world units.
	/// </summary>
	public class Camera : Component {
		public static Camera main;
		public float orthographicSize;
		private float unitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }
		public Ray ScreenPointToRay(Vector3 p) {
			var c = transform.position;
			var origin = new Vector3(c.x + (p.x - Screen.width / 2f) * unitsPerPixel, c.y + (p.y - Screen.height / 2f) * unitsPerPixel, c.z);
			return new Ray(origin, new Vector3(0, 0, 1));
		}
		public Vector3 WorldToScreenPoint(Vector3 w) {
			var c = transform.position;
			return new Vector3((w.x - c.x) / unitsPerPixel + Screen.width / 2f, (w.y - c.y) / unitsPerPixel + Screen.height / 2f, w.z - c.z);
		}
	}
	public class Collider : Component {
	}
	public class MeshCollider : Collider {
		public Mesh sharedMesh;
	}
	/// <summary>
	/// Vertices in world space; each three entries of triangles index one triangle.
	/// </summary>
	public class Mesh {
		public Vector3[] vertices;
		public int[] triangles;
	}
	public class AudioSource : Behaviour {
		// The clips played, by name, for the host to print.
		public static readonly List<string> played = new List<string>();
		public void PlayOneShot(AudioClip clip) {
			played.Add(clip.name);
		}
	}
	public class Texture2D {
		public string name;
	}
	public class AudioClip {
		public string name;
	}
	public class GUISkin {
		public string name;
	}
	public class RequireComponent : Attribute {
		public RequireComponent(Type requiredComponent) {
		}
	}
}
