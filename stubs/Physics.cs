// Stand-in for the Unity engine: its values, raycasts against the scene's MeshColliders, and Random.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}
	/// <summary>
	/// Euler angles in degrees stand for the rotation: transforms hold and copy it, LookAt and Rotate change it.
	/// </summary>
	public struct Quaternion {
		public float x, y, z;
		public Quaternion(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}
	public struct Matrix4x4 {
		public float m00, m11, m22;
		public static Matrix4x4 Scale(Vector3 v) {
			return new Matrix4x4 { m00 = v.x, m11 = v.y, m22 = v.z };
		}
	}
	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}
	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}
	public struct RaycastHit {
		public Vector3 point;
		public Collider collider;
	}
	public static class Physics {
		/// <summary>
		/// Intersects the ray (of unit direction) with every triangle of every MeshCollider in the scene and
		/// gives the nearest hit within maxDistance.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			var nearest = maxDistance;
			foreach(var o in GameObject.scene) {
				var mc = o.GetComponent<MeshCollider>();
				if(mc == null) continue;
				var v = mc.sharedMesh.vertices;
				var t = mc.sharedMesh.triangles;
				for(var i = 0; i + 2 < t.Length; i += 3) {
					var d = Intersect(ray, v[t[i]], v[t[i + 1]], v[t[i + 2]]);
					if(d >= 0 && d <= nearest) {
						nearest = d;
						hit.collider = mc;
						hit.point = new Vector3(ray.origin.x + ray.direction.x * d, ray.origin.y + ray.direction.y * d, ray.origin.z + ray.direction.z * d);
					}
				}
			}
			return hit.collider != null;
		}
		// Moller-Trumbore: the distance along the ray to triangle a b c, or -1 where it misses.
		private static float Intersect(Ray r, Vector3 a, Vector3 b, Vector3 c) {
			var e1 = Sub(b, a);
			var e2 = Sub(c, a);
			var p = Cross(r.direction, e2);
			var det = Dot(e1, p);
			if(Math.Abs(det) < 1e-9f) return -1;
			var s = Sub(r.origin, a);
			var u = Dot(s, p) / det;
			if(u < 0 || u > 1) return -1;
			var q = Cross(s, e1);
			var w = Dot(r.direction, q) / det;
			if(w < 0 || u + w > 1) return -1;
			return Dot(e2, q) / det;
		}
		private static Vector3 Sub(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
		private static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
		private static float Dot(Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}
	}
	/// <summary>
	/// One generator with a fixed seed, so that a run repeats.
	/// </summary>
	public static class Random {
		private static readonly System.Random generator = new System.Random(1);
		public static float Range(float min, float max) {
			return min + (float)generator.NextDouble() * (max - min);
		}
	}
}
