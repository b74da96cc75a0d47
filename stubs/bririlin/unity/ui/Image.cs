// Stand-in for the framework's bririlin.unity.ui.Image: a blank picture that only has a size.
namespace bririlin.unity.ui {
	public class Image {
		int width_, height_;

		public Image(int width, int height) { width_ = width; height_ = height; }
		public int GetWidth() { return width_; }
		public int GetHeight() { return height_; }
	}
}
