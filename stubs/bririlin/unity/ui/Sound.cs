// Stand-in for the framework's bririlin.unity.ui.Sound: silent; state 2 while "playing" (set by SoundPlayer.Play).
namespace bririlin.unity.ui {
	public class Sound {
		public const int STATE_STOP = 0;
		public const int STATE_PLAYING = 2;
		public int id_;
		int state_ = STATE_STOP;

		public Sound(int id) { id_ = id; }
		public int GetState() { return state_; }
		public void SetState(int state) { state_ = state; }
		public void Stop() { state_ = STATE_STOP; }
	}
}
