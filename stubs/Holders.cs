// Stand-ins for Unity's renderers, animation, sound, camera and canvas: holders of the values the
// game sets, with no drawing and no sound.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class LineRenderer : Renderer
	{
		public bool useWorldSpace = true;
		public float widthMultiplier = 1f;
		public int numPositions;
		public Vector3[] posiciones = new Vector3[0];

		public void SetPosition(int i, Vector3 p)
		{
			// An index past the end grows the array here, whatever numPositions holds, unlike
			// Unity, which only sets positions below its position count.
			if (i >= posiciones.Length) System.Array.Resize(ref posiciones, i + 1);
			posiciones[i] = p;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parametros = new Dictionary<string, object>();
		public void SetBool(string n, bool v) { parametros[n] = v; }
		public void SetFloat(string n, float v) { parametros[n] = v; }
		public void SetInteger(string n, int v) { parametros[n] = v; }
	}

	// The scripts declare one; they read nothing from it.
	public struct AnimatorStateInfo { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;
	}

	public class Canvas : Behaviour { }
}
