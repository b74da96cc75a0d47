// Stand-in for the framework's bririlin.unity.ui.ResourceManager: n blank images, sprite animations and sounds.
namespace bririlin.unity.ui {
	public class ResourceManager {
		public Image[] img;
		public Seb[] seb;
		public Sound[] sound;

		public ResourceManager(int n) {
			img = new Image[n];
			seb = new Seb[n];
			sound = new Sound[n];
			for (int i = 0; i < n; i++) {
				img[i] = new Image(64, 64);
				seb[i] = new Seb(this, 8, 8);
				sound[i] = new Sound(i);
			}
		}

		public void DrawSeb(Graphics g, float x, float y, int sebId, int frame) { seb[sebId].DrawFrame(g, (int)x, (int)y, img, frame); }
	}
}
