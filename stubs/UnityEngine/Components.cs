// Stand-in for the Unity components and assets the game touches that only hold state here: there is no
// renderer, mixer or animation player behind them. Textures have a size, renderers an on/off switch and a
// material, an Animation remembers which clip it plays and at what speed, an AudioSource records what it
// played. Part of the UnityEngine stand-in (see Object.cs).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			Shader shader = new Shader();
			shader.name = name;
			return shader;
		}
	}

	public class Material : Object
	{
		public Shader shader;

		public Material(Shader shader)
		{
			this.shader = shader;
		}
	}

	/// <summary>Abstract as in Unity: an object is given a kind of renderer, never the base type.</summary>
	public abstract class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Mesh : Object
	{
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public enum PrimitiveType
	{
		Quad
	}

	public class BoxCollider : Component
	{
	}

	public class GUIStyle
	{
	}

	public class GUITexture : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
		/// <summary>How many particles have been emitted.</summary>
		public int particleCount;

		public void Emit(int count)
		{
			particleCount += count;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The first enabled camera in the scene.</summary>
		public static Camera main
		{
			get { return (Camera)FindObjectOfType(typeof(Camera)); }
		}
	}

	public enum PlayMode
	{
		StopSameLayer,
		StopAll
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		private Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();

		/// <summary>The clip playing now, or null.</summary>
		public string clip;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!m_States.TryGetValue(name, out state))
				{
					state = new AnimationState();
					m_States[name] = state;
				}
				return state;
			}
		}

		public bool isPlaying
		{
			get { return clip != null; }
		}

		public bool IsPlaying(string name)
		{
			return clip == name;
		}

		public void Play(string name)
		{
			clip = name;
		}

		public void Play(string name, PlayMode mode)
		{
			Play(name);
		}

		public void CrossFade(string name)
		{
			Play(name);
		}

		public void CrossFade(string name, float fadeLength)
		{
			Play(name);
		}

		public void Blend(string name)
		{
			Play(name);
		}

		/// <summary>Clips never run out here, so a queued clip only plays when nothing else does.</summary>
		public void PlayQueued(string name)
		{
			if (clip == null)
			{
				clip = name;
			}
		}

		public void Stop()
		{
			clip = null;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>Every clip played, in order.</summary>
		public List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
		}
	}
}
