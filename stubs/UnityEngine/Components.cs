// A plain stand-in of the Unity engine's components and assets, with only what src/ calls. There are no devices
// here: a sound or an animation prints a line, nothing is rendered, and a Rigidbody only moves.

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public bool playOnAwake;

		public void PlayOneShot(AudioClip clip) => System.Console.WriteLine(gameObject.name + " plays sound " + clip.name);
	}

	public enum PlayMode
	{
		StopAll,
	}

	public class Animation : Component
	{
		public void Play(string animation) => System.Console.WriteLine(gameObject.name + " plays animation " + animation);
		public void Play(string animation, PlayMode mode) => Play(animation);
	}

	public class Shader : Object
	{
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color { get; set; } = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Collider : Component
	{
	}

	public class SphereCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	// Editor data, kept and never read.
	public record struct GradientAlphaKey(float alpha, float time);
	public record struct GradientColorKey(Color color, float time);
	public record struct Keyframe(float time, float value);
	public record AnimationCurve(params Keyframe[] keys);

	public class Gradient
	{
		public GradientAlphaKey[] alphaKeys;
		public GradientColorKey[] colorKeys;
	}
}
