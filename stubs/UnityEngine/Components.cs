// Stand-in for the Unity engine (not Unity's code): the components that the game's scripts use.
// Animations and sounds play for their clip's length and print a trace line; nothing is rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8,
	}

	public class AnimationClip : Object
	{
		public float length = 1.0f;
		public float frameRate = 60.0f;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1.0f;
		internal float startTime = -1.0f;
		internal bool playing;

		public float time
		{
			get { return playing ? (Time.time - startTime) * speed : 0.0f; }
			set { startTime = Time.time - (speed != 0 ? value / speed : 0); }
		}

	}

	/// <summary>Plays its clips by name for their length; a looping clip plays until stopped.</summary>
	public class Animation : Behaviour
	{
		/// <summary>The clips as the inspector lists them; the first is the default clip.</summary>
		public List<AnimationClip> clips = new List<AnimationClip>();
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationClip clip
		{
			get { return clips.Count > 0 ? clips[0] : null; }
			set { if (!clips.Contains(value)) clips.Insert(0, value); }
		}

		public AnimationState this[string name]
		{
			get { return State(name); }
		}

		AnimationState State(string name)
		{
			AnimationState state;
			if (!states.TryGetValue(name, out state))
			{
				AnimationClip found = GetClip(name);
				if (found == null)
				{
					return null;
				}
				state = new AnimationState();
				state.name = name;
				state.clip = found;
				states[name] = state;
			}
			return state;
		}

		public AnimationClip GetClip(string name)
		{
			foreach (AnimationClip c in clips)
			{
				if (c != null && c.name == name)
				{
					return c;
				}
			}
			return null;
		}

		public bool Play()
		{
			return clip != null && Play(clip.name);
		}

		public bool Play(string animation)
		{
			AnimationState state = State(animation);
			if (state == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			if (Running(state))
			{
				return true;
			}
			foreach (AnimationState other in states.Values)
			{
				other.playing = false;
			}
			state.playing = true;
			state.startTime = Time.time;
			EngineHost.Trace("animation: " + name + " " + animation);
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState state in states.Values)
			{
				state.playing = false;
			}
		}

		public void Stop(string name)
		{
			AnimationState state = State(name);
			if (state != null)
			{
				state.playing = false;
			}
		}

		bool Running(AnimationState state)
		{
			if (!state.playing || !enabled || !gameObject.activeInHierarchy)
			{
				return false;
			}
			WrapMode mode = state.clip.wrapMode != WrapMode.Default ? state.clip.wrapMode : wrapMode;
			if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever)
			{
				return true;
			}
			return Math.Abs(state.time) < state.clip.length;
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState state in states.Values)
				{
					if (Running(state))
					{
						return true;
					}
				}
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = State(name);
			return state != null && Running(state);
		}

		void Awake()
		{
			if (playAutomatically && clip != null)
			{
				Play();
			}
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1.0f;
	}

	public class AudioClip : Object
	{
		public float length = 1.0f;
	}

	/// <summary>Plays its clip for the clip's length (looping until stopped), one-shots beside
	/// it, and prints each sound that is heard.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float volume = 1.0f;
		float clipEnd = -1.0f;
		float oneShotEnd = -1.0f;

		public bool isPlaying
		{
			get { return enabled && gameObject.activeInHierarchy && ((clipEnd >= 0 && (loop || Time.time < clipEnd)) || Time.time < oneShotEnd); }
		}

		public void Play()
		{
			if (clip != null)
			{
				clipEnd = Time.time + clip.length;
				Announce(clip, volume);
			}
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			PlayOneShot(oneShot, 1.0f);
		}

		public void PlayOneShot(AudioClip oneShot, float volumeScale)
		{
			if (oneShot != null)
			{
				oneShotEnd = Math.Max(oneShotEnd, Time.time + oneShot.length);
				Announce(oneShot, volume * volumeScale);
			}
		}

		void Announce(AudioClip played, float heard)
		{
			if (!mute && heard > 0)
			{
				EngineHost.Trace("sound: " + played.name + (loop && played == clip ? " (loop)" : ""));
			}
		}

		public void Stop()
		{
			clipEnd = -1.0f;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>
		/// A plain field here; in Unity, reading material makes a copy of the shared material for
		/// this renderer.
		/// </summary>
		public Material material = new Material();
	}

	public class Sprite : Object
	{
		public Texture2D texture;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];

		public void SetVertexCount(int count)
		{
			Array.Resize(ref positions, count);
		}

		public void SetPosition(int index, Vector3 position)
		{
			positions[index] = position;
		}
	}

	public class ParticleSystem : Component
	{
		bool playing;

		/// <summary>
		/// isPlaying stays true until Stop is called, whatever the duration; Unity's turns false
		/// once a system that does not loop has finished.
		/// </summary>
		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			playing = true;
			EngineHost.Trace("particles: " + name);
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5.0f;

		/// <summary>An orthographic camera at its transform: viewport (0..1) to world.</summary>
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float halfHeight = orthographicSize;
			float halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 center = transform.position;
			// Only an orthographic camera is modelled here, and its rotation and rect are ignored;
			// the z given comes back unchanged as the world z, whereas Unity treats it as the
			// distance in front of the camera.
			return new Vector3(center.x + (position.x * 2 - 1) * halfWidth, center.y + (position.y * 2 - 1) * halfHeight, position.z);
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.gray;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	/// <summary>A box around its transform's position, size scaled by the transform.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 a = transform.position + center;
			Vector3 b = other.transform.position + other.center;
			Vector3 sa = Vector3.Scale(size, transform.lossyScale);
			Vector3 sb = Vector3.Scale(other.size, other.transform.lossyScale);
			// Only x and y are compared and rotation is ignored, so two boxes at any depth count
			// as overlapping, unlike Unity's 3D physics.
			return Math.Abs(a.x - b.x) * 2 <= Math.Abs(sa.x) + Math.Abs(sb.x)
				&& Math.Abs(a.y - b.y) * 2 <= Math.Abs(sa.y) + Math.Abs(sb.y);
		}
	}

	/// <summary>Trigger contacts: when two enabled colliders start to overlap and one is a
	/// trigger, each side gets OnTriggerEnter with the other collider.</summary>
	public static class Physics
	{
		static HashSet<string> touching = new HashSet<string>();

		internal static void CheckTriggers(GameObject[] objects)
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject go in objects)
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box != null && box.enabled && go.activeInHierarchy)
				{
					boxes.Add(box);
				}
			}
			HashSet<string> now = new HashSet<string>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i];
					BoxCollider b = boxes[j];
					if (!(a.isTrigger || b.isTrigger) || !a.Overlaps(b))
					{
						continue;
					}
					string key = a.GetHashCode() + ":" + b.GetHashCode();
					now.Add(key);
					if (!touching.Contains(key))
					{
						// No Rigidbody is needed here, unlike Unity; only OnTriggerEnter is sent,
						// never OnTriggerStay or OnTriggerExit.
						a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			touching = now;
		}
	}
}
