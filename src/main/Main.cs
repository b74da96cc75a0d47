using bririlin.unity.ui;

namespace main
{
	// the application: the host creates and starts it
	public class Main : IApplication
	{
		public static Sound jingle_ = null;	// the jingle playing
		public static int jingleFrames_ = 0;	// frames it lasts

		public static void SetJingle(Sound sound, int frames)
		{
			jingle_ = sound;
			jingleFrames_ = frames;
		}

		public override void Start()
		{
		}
	}
}
