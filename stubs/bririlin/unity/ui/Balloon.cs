// Stand-in for the framework's bririlin.unity.ui.Balloon (speech balloon): draws its text centred at the point.
namespace bririlin.unity.ui {
	public class Balloon {
		string text_;
		public int BackColor;
		public int TextColor = Graphics.GetColorOfRGB(0, 0, 0);

		public Balloon(string text, int backColor) { text_ = text; BackColor = backColor; }

		public void Draw(Graphics g, int x, int y) {
			g.SetColor(TextColor);
			g.DrawString(text_, x, y, Graphics.CENTER);
		}
	}
}
