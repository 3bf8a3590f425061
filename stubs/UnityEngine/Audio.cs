// Stand-in of Unity's audio: sources and clips hold what is set on them; nothing is heard.
// Every clip played is recorded in UnityStandIn.Engine.PlayedClips.
using UnityStandIn;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool mute { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get; private set; }
		public float time { get; set; }

		public void Play()
		{
			isPlaying = clip != null;
			if (clip != null) Engine.PlayedClips.Add(clip);
		}
		public void Stop() { isPlaying = false; time = 0f; }
		public void Pause() { isPlaying = false; }
		public void UnPause() { isPlaying = clip != null; }
		public void PlayOneShot(AudioClip oneShot) { PlayOneShot(oneShot, 1f); }
		public void PlayOneShot(AudioClip oneShot, float volumeScale) { if (oneShot != null) Engine.PlayedClips.Add(oneShot); }
		public static void PlayClipAtPoint(AudioClip oneShot, Vector3 position) { PlayClipAtPoint(oneShot, position, 1f); }
		public static void PlayClipAtPoint(AudioClip oneShot, Vector3 position, float volume) { if (oneShot != null) Engine.PlayedClips.Add(oneShot); }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}
}
