// Stand-in for the framework's bririlin.unity.ui.SoundPlayer: plays nothing, records the sounds that would play.
using java.util;

namespace bririlin.unity.ui {
	public class SoundPlayer {
		static SoundPlayer instance_;
		/// <summary>Sounds played, in order.</summary>
		public Vector played_ = new Vector();

		public static SoundPlayer GetInstance() {
			if (instance_ == null) instance_ = new SoundPlayer();
			return instance_;
		}

		public void Play(Sound sound) {
			played_.AddElement(sound);
			sound.SetState(Sound.STATE_PLAYING);
		}
	}
}
