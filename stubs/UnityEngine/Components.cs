// Stand-in for the Unity engine (UnityEngine): rendering, animation, audio and physics components as
// plain data. Not the engine: it draws nothing, plays no sound and has no physics solver; rays are cast
// against box colliders.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Sprite : Object { }
	public class Material : Object { public Texture mainTexture; }

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public class Light : Behaviour { public float intensity = 1; }

	public class GUITexture : Behaviour { }

	public class TextMesh : Component { public string text = ""; }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public const int ScreenWidth = 1280, ScreenHeight = 720;

		/// <summary>A plain perspective projection from the camera's transform onto a fixed screen.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = (ScreenHeight / 2f) / (float)System.Math.Tan(fieldOfView * System.Math.PI / 360);
			float z = p.z == 0 ? 1e-5f : p.z;
			return new Vector3(ScreenWidth / 2f + p.x * f / z, ScreenHeight / 2f + p.y * f / z, p.z);
		}
	}

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationState
	{
		public string name;
		public float length = Animation.BlankClipLength;
		public float speed = 1;
		public float normalizedTime;
		public bool enabled;
		public WrapMode wrapMode;
		public float time { get { return normalizedTime * length; } set { normalizedTime = length > 0 ? value / length : 0; } }
	}

	/// <summary>Legacy animation. Every clip name has a state: a blank clip of a fixed length unless the host set one.
	/// A playing state's time moves with game time and speed; a clip stops at its end unless its wrap mode holds or loops it.</summary>
	public class Animation : Behaviour
	{
		public const float BlankClipLength = 1;
		public WrapMode wrapMode;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		float last = -1;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name, wrapMode = wrapMode };
				return s;
			}
		}

		internal override Object CloneShallow()
		{
			Animation a = (Animation)base.CloneShallow();
			a.states = new Dictionary<string, AnimationState>();
			return a;
		}

		internal void Advance()
		{
			float dt = last < 0 ? 0 : Time.time - last;
			last = Time.time;
			if (dt <= 0) return;
			foreach (AnimationState s in states.Values)
			{
				if (!s.enabled || s.length <= 0) continue;
				s.normalizedTime += dt * s.speed / s.length;
				WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
				if (w == WrapMode.Loop || w == WrapMode.PingPong) continue;
				if ((s.normalizedTime >= 1 || s.normalizedTime < 0) && w != WrapMode.ClampForever) { s.normalizedTime = 0; s.enabled = false; }
			}
		}

		public bool Play() { return Play("default"); }
		public bool Play(string animation, PlayMode mode) { return Play(animation); }
		public bool Play(string animation)
		{
			Advance();
			foreach (AnimationState s in states.Values) if (s.name != animation) s.enabled = false;
			this[animation].enabled = true;
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation); }
		public void Stop() { Advance(); foreach (AnimationState s in states.Values) { s.enabled = false; s.normalizedTime = 0; } }
		public void Stop(string name) { Advance(); this[name].enabled = false; this[name].normalizedTime = 0; }
		public bool IsPlaying(string name) { Advance(); return this[name].enabled; }
		public bool isPlaying { get { Advance(); foreach (AnimationState s in states.Values) if (s.enabled) return true; return false; } }
	}

	/// <summary>Records the state it was asked to play.</summary>
	public class Animator : Behaviour
	{
		public string playing;
		public void Play(string stateName) { playing = stateName; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		/// <summary>The clips played one-shot, with their volume, as the host reads them.</summary>
		public readonly List<KeyValuePair<AudioClip, float>> oneShots = new List<KeyValuePair<AudioClip, float>>();
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { oneShots.Add(new KeyValuePair<AudioClip, float>(clip, volumeScale)); }
	}

	public class Collider : Component { public bool enabled = true; public bool isTrigger; }
	/// <summary>A box of the given size around center, placed at the object's position; its rotation is left out.</summary>
	public class BoxCollider : Collider { public Vector3 center, size = new Vector3(1, 1, 1); }

	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
		FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
		/// <summary>A force on a body of mass 1 for one physics step.</summary>
		public void AddForce(float x, float y, float z) { velocity += new Vector3(x, y, z) * Time.fixedDeltaTime; }
	}

	public class CharacterController : Collider
	{
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider ? collider.gameObject : null; } }
		public Transform transform { get { return collider ? collider.transform : null; } }
		public Collision(Collider other) { collider = other; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public static class Physics
	{
		/// <summary>The pairs the game told to ignore each other.</summary>
		public static readonly List<KeyValuePair<Collider, Collider>> ignored = new List<KeyValuePair<Collider, Collider>>();
		/// <summary>The nearest enabled, non-trigger BoxCollider of an active object along the ray. A box the ray
		/// starts in is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z };
			foreach (BoxCollider box in Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<BoxCollider>()))
			{
				if (!box.enabled || box.isTrigger) continue;
				Vector3 c = box.transform.position + box.center;
				float[] mid = { c.x, c.y, c.z }, half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int axis = 0; axis < 3; axis++)
				{
					float lo = mid[axis] - half[axis] - o[axis], hi = mid[axis] + half[axis] - o[axis];
					if (v[axis] == 0) { if (lo > 0 || hi < 0) exit = float.NegativeInfinity; continue; }
					enter = Mathf.Max(enter, Mathf.Min(lo / v[axis], hi / v[axis]));
					exit = Mathf.Min(exit, Mathf.Max(lo / v[axis], hi / v[axis]));
				}
				if (enter <= 0 || enter > exit || (hitInfo.collider && enter >= hitInfo.distance)) continue;
				hitInfo.collider = box;
				hitInfo.distance = enter;
				hitInfo.point = origin + d * enter;
			}
			return hitInfo.collider;
		}
		public static void IgnoreCollision(Collider a, Collider b) { ignored.Add(new KeyValuePair<Collider, Collider>(a, b)); }
	}
}
