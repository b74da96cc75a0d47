// Stand-in for the framework's bririlin.unity.ui.Seb (sprite animation): blank, every frame is one w x h sprite of image 0; drawing draws nothing.
namespace bririlin.unity.ui {
	public class Seb {
		ResourceManager manager_;
		int width_, height_, frame_;

		public Seb(ResourceManager manager, int width, int height) { manager_ = manager; width_ = width; height_ = height; }
		public ResourceManager GetManager() { return manager_; }
		/// <summary>Advances the animation by one frame.</summary>
		public void Frame() { frame_++; }
		/// <summary>Sprite row {id, image, sx, sy, w, h, dx, dy}.</summary>
		public int[] GetSprite(int frame, int index) { return new int[] { 0, 0, 0, 0, width_, height_, 0, 0 }; }
		public int[][] GetSprites(int frame) { return new int[][] { GetSprite(frame, 0) }; }
		public int[] GetBoundingRect() { return new int[] { 0, 0, width_, height_ }; }

		public void DrawFrame(Graphics g, int x, int y, Image[] imgs, int frame) { }
		public void DrawFrame(Graphics g, int x, int y, Image[] imgs, int frame, int option) { }
		public void Draw(Graphics g, int x, int y, Image[] imgs) { }
		public void Draw(Graphics g, int x, int y, Image[] imgs, int option) { }
		public void Draw(Graphics g, float x, float y, Image[] imgs) { }
		public void Draw(Graphics g, float x, float y, Image[] imgs, int option) { }
	}
}
