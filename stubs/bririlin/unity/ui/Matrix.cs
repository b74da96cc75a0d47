// Stand-in for the framework's bririlin.unity.ui.Matrix: a scale about a point, as Graphics.PushMatrix takes it.
namespace bririlin.unity.ui {
	public class Matrix {
		public float sx_ = 1, sy_ = 1, px_, py_;

		public static Matrix Scale(float sx, float sy, float px, float py) {
			Matrix m = new Matrix();
			m.sx_ = sx; m.sy_ = sy; m.px_ = px; m.py_ = py;
			return m;
		}
	}
}
