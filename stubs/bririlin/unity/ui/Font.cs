// Stand-in for the framework's bririlin.unity.ui.Font: fixed metrics, a full-width character is as wide as the size, a half-width one half of it.
namespace bririlin.unity.ui {
	public class Font {
		public const int DEFAULT_SIZE = 12;
		static Font default_ = new Font(DEFAULT_SIZE);
		int size_;

		public Font(int size) { size_ = size; }
		public static Font GetDefaultFont() { return default_; }
		public int GetSize() { return size_; }
		public int GetHeight() { return size_; }

		public int StringWidth(string s) {
			int w = 0;
			for (int i = 0; s != null && i < s.Length; i++) {
				char c = s[i];
				bool half = c < 0x80 || (c >= 0xff61 && c <= 0xff9f);	// ASCII and half-width kana
				w += half ? size_ / 2 : size_;
			}
			return w;
		}
	}
}
