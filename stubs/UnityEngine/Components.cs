// Stand-ins for Unity's built-in components. Rendering, audio, particles and animation have no
// output here: they keep their state (enabled, visible, playing, clip, parameters) so the scripts
// can read it back. Camera does real projection math; NavMeshAgent moves its object straight toward
// its destination at its speed.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public sealed class Texture2D : Texture { }

	public class Material : Object
	{
		readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
		public Texture mainTexture { get; set; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string propertyName, Color color) { m_Colors[propertyName] = color; }
		public Color GetColor(string propertyName) { Color c; return m_Colors.TryGetValue(propertyName, out c) ? c : Color.white; }
	}

	public class Renderer : Component
	{
		Material m_Material;
		public bool enabled { get; set; } = true;
		/// <summary>
		/// Unity's isVisible means some camera renders the object; here it only means the renderer
		/// is enabled and its object is active.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Material material { get { return m_Material ?? (m_Material = new Material()); } set { m_Material = value; } }
		/// <summary>
		/// In Unity, material is this renderer's own copy of the shared material; here both
		/// properties give the same object, made on first use.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
		/// <summary>
		/// A box at the position, sized by the absolute lossy scale, as if every mesh were a unit
		/// cube; Unity measures the mesh instead.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, Abs(transform.lossyScale)); } }
		internal static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
	}
	public class MeshRenderer : Renderer { }

	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public int cullingMask = -1;
		public float depth;
		public float nearClipPlane = 0.3f, farClipPlane = 1000f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Objects())
					if (go.tag == "MainCamera" && go.activeInHierarchy)
					{
						Camera c = go.GetComponent<Camera>();
						if (c != null && c.enabled) return c;
					}
				return null;
			}
		}

		Vector3 ViewDir(Vector3 screen)
		{
			float nx = screen.x / Screen.width * 2f - 1f, ny = screen.y / Screen.height * 2f - 1f;
			if (orthographic) return new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, 0);
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3(nx * t * aspect, ny * t, 1f);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 v = ViewDir(position);
			Vector3 local = orthographic ? new Vector3(v.x, v.y, position.z) : v * position.z;
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float nx, ny;
			if (orthographic) { nx = local.x / (orthographicSize * aspect); ny = local.y / orthographicSize; }
			else
			{
				float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), z = Mathf.Abs(local.z) < 1e-6f ? 1e-6f : local.z;
				nx = local.x / (z * t * aspect); ny = local.y / (z * t);
			}
			return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, local.z);
		}
		public Ray ScreenPointToRay(Vector3 position)
		{
			if (orthographic) return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.forward);
			return new Ray(transform.position, transform.rotation * ViewDir(position));
		}
	}

	public sealed class AudioClip : Object
	{
		public float length = 1f;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop, playOnAwake = true, mute;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true past the clip's end, unlike Unity; PlayOneShot plays and records
		/// nothing.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public sealed class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Emit(int count) { }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
		public void Emit() { }
		public void ClearParticles() { }
	}

	public sealed class AnimationClip : Object
	{
		public WrapMode wrapMode { get; set; }
		public float length { get; set; } = 1f;
	}

	/// <summary>Plays clips by name; a clip not set to loop stops after its length (1 s by default).</summary>
	public sealed class Animation : Behaviour, ITickable
	{
		readonly Dictionary<string, AnimationClip> m_Clips = new Dictionary<string, AnimationClip>();
		string m_Playing;
		float m_Time;
		public AnimationClip clip { get; set; }
		public WrapMode wrapMode { get; set; }
		public bool isPlaying { get { return m_Playing != null; } }

		public AnimationClip GetClip(string name)
		{
			AnimationClip c;
			// An unknown name makes a new 1 s clip, where Unity's GetClip gives null and playing
			// that name returns false.
			if (!m_Clips.TryGetValue(name, out c)) { c = new AnimationClip { name = name }; m_Clips[name] = c; }
			return c;
		}
		public bool Play() { return clip == null ? false : Play(clip.name); }
		public bool Play(string animation)
		{
			clip = GetClip(animation);
			m_Playing = animation;
			m_Time = 0;
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public bool IsPlaying(string name) { return m_Playing == name; }
		public void Rewind(string name) { if (m_Playing == name) m_Time = 0; }
		public void Stop() { m_Playing = null; }
		void ITickable.Tick(float dt)
		{
			if (m_Playing == null || !enabled) return;
			AnimationClip c = GetClip(m_Playing);
			WrapMode mode = c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode;
			m_Time += dt;
			if (m_Time >= c.length && (mode == WrapMode.Default || mode == WrapMode.Once)) m_Playing = null;
		}
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	[System.Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
		/// <summary>Linear between keys, held flat beyond the ends; an empty curve gives 0.</summary>
		public float Evaluate(float time)
		{
			if (keys == null || keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
				{
					Keyframe a = keys[i - 1], b = keys[i];
					// Interpolation is linear, unlike Unity's tangent-based curves: keys (0,0) and
					// (2,10) give 2.5 at time 0.5.
					return b.time > a.time ? a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time) : b.value;
				}
			return keys[keys.Length - 1].value;
		}
	}

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
		public float speed = 1f;
		public int GetInteger(string name) { object v; return m_Params.TryGetValue(name, out v) && v is int ? (int)v : 0; }
		public void SetInteger(string name, int value) { m_Params[name] = value; }
		public float GetFloat(string name) { object v; return m_Params.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
		public void SetFloat(string name, float value) { m_Params[name] = value; }
		public bool GetBool(string name) { object v; return m_Params.TryGetValue(name, out v) && v is bool && (bool)v; }
		public void SetBool(string name, bool value) { m_Params[name] = value; }
		/// <summary>
		/// A trigger stays set until ResetTrigger, since no state machine consumes it as Unity's
		/// does.
		/// </summary>
		public void SetTrigger(string name) { m_Params[name] = true; }
		public void ResetTrigger(string name) { m_Params.Remove(name); }
	}

	/// <summary>No navigation mesh here: the agent walks straight toward its destination.</summary>
	public sealed class NavMeshAgent : Behaviour, ITickable
	{
		Vector3 m_Destination;
		bool m_HasPath, m_Stopped;
		public float speed = 3.5f;
		public float angularSpeed = 120f;
		public float stoppingDistance;
		public Vector3 destination
		{
			get { return m_Destination; }
			set { m_Destination = value; m_HasPath = true; m_Stopped = false; }
		}
		public bool SetDestination(Vector3 target) { destination = target; return true; }
		public bool hasPath { get { return m_HasPath; } }
		public float remainingDistance { get { return m_HasPath ? Vector3.Distance(transform.position, m_Destination) : 0f; } }
		public Vector3 velocity { get; private set; }
		public void Stop() { m_Stopped = true; velocity = Vector3.zero; }
		public void Resume() { m_Stopped = false; }
		void ITickable.Tick(float dt)
		{
			if (!enabled || !m_HasPath || m_Stopped) { velocity = Vector3.zero; return; }
			Vector3 pos = transform.position, to = m_Destination - pos;
			if (to.magnitude <= Mathf.Max(stoppingDistance, 0.01f)) { velocity = Vector3.zero; return; }
			// The agent reaches full speed at once and, below, faces its heading at once, where
			// Unity accelerates and turns at angularSpeed.
			Vector3 next = Vector3.MoveTowards(pos, m_Destination, speed * dt);
			velocity = (next - pos) / (dt > 0 ? dt : 1f);
			transform.position = next;
			Vector3 flat = new Vector3(to.x, 0, to.z);
			if (flat.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(flat);
		}
	}
}
