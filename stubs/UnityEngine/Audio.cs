// Stand-in of Unity's audio: sources and clips hold what is set on them; nothing is heard.
// Every clip played is recorded in UnityStandIn.Engine.PlayedClips.
using UnityStandIn;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
			if (clip != null) Engine.PlayedClips.Add(clip);
		}
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip oneShot, Vector3 position, float volume) { if (oneShot != null) Engine.PlayedClips.Add(oneShot); }
	}
}
