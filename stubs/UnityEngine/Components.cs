// Stand-in for Unity's UnityEngine, not Unity: assets and the components that only draw or play
// (renderers, audio, animation, particles). They hold their state and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
		/// <summary>Blank art: a placeholder sprite has no pixels unless the host gives it a size.</summary>
		public Rect rect;
	}

	public class AudioClip : Object { }

	public class Texture2D : Object { }

	public class Renderer : Component
	{
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		private Vector3[] _positions = new Vector3[0];

		public void SetVertexCount(int count) { System.Array.Resize(ref _positions, count); }
		public void SetPosition(int index, Vector3 position) { _positions[index] = position; }
		public void SetColors(Color start, Color end) { }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
	}

	public struct AnimatorStateInfo { }

	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<string, int> _integers = new Dictionary<string, int>();

		/// <summary>The state machine behaviours of the controller (the host gives them).</summary>
		public List<StateMachineBehaviour> stateBehaviours = new List<StateMachineBehaviour>();

		/// <summary>The state last played.</summary>
		public string state { get; private set; }

		public void Play(string stateName)
		{
			state = stateName;
			foreach (StateMachineBehaviour b in stateBehaviours) b.OnStateEnter(this, new AnimatorStateInfo(), 0);
		}

		public void SetInteger(string name, int value) { _integers[name] = value; }
	}

	public class ParticleSystem : Component
	{
		private float _aliveUntil = -1f;

		/// <summary>Emitted particles live one second.</summary>
		public void Emit(int count) { _aliveUntil = Time.time + 1f; }

		public bool IsAlive() { return Time.time < _aliveUntil; }
	}
}
