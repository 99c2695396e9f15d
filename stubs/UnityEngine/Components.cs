// Stand-in for the Unity engine: not Unity. Components with no renderer, sound or physics engine behind them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	//Un box alla posizione del transform, grande quanto localScale
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position, a = transform.localScale, b = other.transform.localScale;
			return Math.Abs(d.x) * 2 < Math.Abs(a.x) + Math.Abs(b.x) && Math.Abs(d.y) * 2 < Math.Abs(a.y) + Math.Abs(b.y) && Math.Abs(d.z) * 2 < Math.Abs(a.z) + Math.Abs(b.z);
		}

		//Distanza a cui il raggio entra nel box, o infinito
		internal float Hit(Ray ray)
		{
			float near = 0, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i], c = transform.position[i], h = Math.Abs(transform.localScale[i]) / 2;
				if (d == 0)
				{
					if (Math.Abs(o - c) >= h) return float.PositiveInfinity;
					continue;
				}
				float t1 = (c - h - o) / d, t2 = (c + h - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : float.PositiveInfinity;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;

		/// <summary>
		/// This only moves the body by velocity and gravity: nothing collides with or stops it,
		/// unlike in Unity's physics.
		/// </summary>
		internal void Step(float dt)
		{
			if (isKinematic) return;
			if (useGravity) velocity.y -= 9.81f * dt;
			transform.position += velocity * dt;
		}
	}

	//Ortografica, guarda lungo +z
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>
		/// Returns the first active, enabled camera of any tag, whereas Unity's Camera.main returns
		/// the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject o in Engine.objects)
					if (o.activeInHierarchy && o.camera is Camera cam && cam.enabled) return cam;
				return null;
			}
		}

		float pixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3(d.x * pixelsPerUnit + Screen.width / 2f, d.y * pixelsPerUnit + Screen.height / 2f, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			return transform.position + new Vector3((s.x - Screen.width / 2f) / pixelsPerUnit, (s.y - Screen.height / 2f) / pixelsPerUnit, s.z);
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), Vector3.forward);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Sprite : Object { }

	public class Material : Object
	{
		public Vector2 mainTextureScale = new Vector2(1, 1);
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUISkin : Object { }

	//Senza clip: i parametri si ricordano e basta
	public class Animator : Behaviour
	{
		public float speed = 1;
		readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { parameters[name] = value; }
		/// <summary>
		/// Once set, a trigger stays true here, whereas in Unity a trigger resets when a transition
		/// consumes it.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = true; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out bool value) && value; }
		/// <summary>
		/// Always gives a state of length 0, unlike Unity, which reports the current state's
		/// length.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo(); }
	}

	public struct AnimatorStateInfo
	{
		public float length;
	}

	public class AnimationClip : Object { }

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool isPlaying;
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
		public AnimationClip GetClip(string name) { return clips.TryGetValue(name, out AnimationClip c) ? c : null; }
		public bool Play() { return isPlaying = clip != null; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public float pitch = 1;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
