// Stand-in for Unity's rendering, animation and audio components and assets: plain holders, nothing is
// drawn, animated or heard. Animator keeps what it was set to; AudioSource plays for the clip's length.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = texture.name };
	}

	public class Texture2D : Object
	{
		public int width, height;
	}

	public class Material : Object
	{
	}

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class Animator : Behaviour
	{
		// For the host: the values set, and the triggers in the order they were set.
		public Dictionary<string, int> integers;
		public List<string> triggers;

		public void SetInteger(string name, int value) => (integers ??= new Dictionary<string, int>())[name] = value;
		public void SetTrigger(string name) => (triggers ??= new List<string>()).Add(name);
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		private double playingUntil = -1;

		public bool isPlaying => Engine.now < playingUntil;
		public void Play() => playingUntil = Engine.now + clip.length;
		public void Stop() => playingUntil = -1;
	}

	public static class AudioListener
	{
		public static bool pause;
	}
}
