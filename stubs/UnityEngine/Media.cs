// Stand-in for Unity's sound, animation, particle and sprite components: they keep their state (what
// plays, at which volume) and make no sound or pictures.
namespace UnityEngine {
	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { }
	}

	public enum PlayMode {
		StopAll = 4
	}

	public class AnimationClip : Object {
		public float length;
	}

	public class Animation : Behaviour {
		string playing;

		public bool Play (string animation, PlayMode mode) {
			playing = animation;
			return true;
		}

		public bool IsPlaying (string name) {
			return playing == name;
		}

		public void Stop () {
			playing = null;
		}
	}

	public class Animator : Behaviour {
		public void Play (string stateName, int layer, float normalizedTime) {
		}
	}

	public class ParticleEmitter : Component {
		public bool emit;
	}

	public class Sprite : Object {
	}
}
