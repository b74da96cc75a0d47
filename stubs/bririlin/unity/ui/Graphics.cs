// Stand-in for the framework's bririlin.unity.ui.Graphics: keeps the strings drawn in a frame (origin, clip and matrix applied); images and shapes draw nothing.
using System;
using System.Text.RegularExpressions;
using java.util;

namespace bririlin.unity.ui {
	public class Graphics {
		public const int LEFT = 1;
		public const int CENTER = 2;
		public const int RIGHT = 4;

		Vector texts_ = new Vector();	// object[]{int x, int y, string, int order}
		Vector clips_ = new Vector();	// int[]{x, y, w, h} in frame coordinates
		Vector matrices_ = new Vector();
		int originX_, originY_, color_;
		Font font_ = Font.GetDefaultFont();

		/// <summary>Host: starts a new frame (clears the strings, resets origin, clip, colour, font and matrix).</summary>
		public void BeginFrame() {
			texts_.RemoveAllElements();
			clips_.RemoveAllElements();
			matrices_.RemoveAllElements();
			originX_ = originY_ = 0;
			color_ = GetColorOfRGB(0, 0, 0);
			font_ = Font.GetDefaultFont();
		}

		/// <summary>Host: one line per string drawn in the frame, "x,y text", top to bottom then left to right.</summary>
		public string[] GetFrameText() {
			object[][] t = new object[texts_.Size()][];
			for (int i = 0; i < t.Length; i++) t[i] = (object[])texts_.ElementAt(i);
			Array.Sort(t, (a, b) => (int)a[1] != (int)b[1] ? (int)a[1] - (int)b[1] : (int)a[0] != (int)b[0] ? (int)a[0] - (int)b[0] : (int)a[3] - (int)b[3]);
			string[] lines = new string[t.Length];
			for (int i = 0; i < t.Length; i++) lines[i] = t[i][0] + "," + t[i][1] + " " + t[i][2];
			return lines;
		}

		void AddText(string s, float x, float y, int anchor) {
			if (s == null || s.Length == 0) return;
			int w = font_.StringWidth(s);
			float fx = x + originX_, fy = y + originY_;
			for (int i = matrices_.Size() - 1; i >= 0; i--) {
				float[] m = (float[])matrices_.ElementAt(i);
				fx = m[2] + (fx - m[2]) * m[0];
				fy = m[3] + (fy - m[3]) * m[1];
			}
			int ax = (int)fx, ay = (int)fy;
			if ((anchor & CENTER) != 0) ax -= w / 2;
			else if ((anchor & RIGHT) != 0) ax -= w;
			if (clips_.Size() > 0) {
				int[] c = (int[])clips_.ElementAt(clips_.Size() - 1);
				if (ax + w <= c[0] || ax >= c[0] + c[2] || ay + font_.GetHeight() <= c[1] || ay >= c[1] + c[3]) return;
			}
			texts_.AddElement(new object[] { ax, ay, s.Replace("\n", " "), texts_.Size() });
		}

		public void DrawString(string s, int x, int y) { AddText(s, x, y, LEFT); }
		public void DrawString(string s, int x, int y, int anchor) { AddText(s, x, y, anchor); }
		public void DrawString(string s, float x, float y) { AddText(s, x, y, LEFT); }
		public void DrawString(string s, float x, float y, int anchor) { AddText(s, x, y, anchor); }
		/// <summary>A number (the BGM and SE config values in SubForm.Helpers.cs).</summary>
		public void DrawString(int value, int x, int y, int anchor) { AddText(value.ToString(), x, y, anchor); }
		/// <summary>With a layout from MyFormBase.LF (ignored here).</summary>
		public void DrawString(object layout, string s, int x, int y) { AddText(s, x, y, LEFT); }

		// DrawString2: text with colour tags <co=RRGGBB>...</co>; the tags are dropped
		static string StripTags(string s) { return s == null ? null : Regex.Replace(s, "</?co[^>]*>", ""); }
		public void DrawString2(string s, int x, int y) { AddText(StripTags(s), x, y, LEFT); }
		public void DrawString2(string s, int x, int y, int anchor) { AddText(StripTags(s), x, y, anchor); }
		public void DrawString2(string s, float x, float y) { AddText(StripTags(s), x, y, LEFT); }
		public void DrawString2(string s, float x, float y, int anchor) { AddText(StripTags(s), x, y, anchor); }

		public static int GetColorOfRGB(int r, int g, int b) { return unchecked((int)0xff000000) | (r & 255) << 16 | (g & 255) << 8 | (b & 255); }
		public void SetColor(int color) { color_ = color; }
		public void SetColor(int r, int g, int b) { color_ = GetColorOfRGB(r, g, b); }
		public int GetColor() { return color_; }

		public Font GetFont() { return font_; }
		public Font GetFont(Font f) { return f != null ? f : font_; }
		/// <summary>null goes back to the default font.</summary>
		public void SetFont(Font f) { font_ = f != null ? f : Font.GetDefaultFont(); }

		public int GetOriginX() { return originX_; }
		public int GetOriginY() { return originY_; }
		public void SetOrigin(int x, int y) { originX_ = x; originY_ = y; }

		// clips: ClipRect/SetClip push a rectangle (relative to the origin), PopClip takes it off
		public void ClipRect(int x, int y, int w, int h) { ClipRect(x, y, w, h, false); }
		public void ClipRect(float x, float y, float w, float h, bool intersect) { ClipRect((int)x, (int)y, (int)w, (int)h, intersect); }
		/// <summary>intersect: cut the rectangle by the current clip.</summary>
		public void ClipRect(int x, int y, int w, int h, bool intersect) {
			int[] c = { x + originX_, y + originY_, w, h };
			if (intersect && clips_.Size() > 0) {
				int[] p = (int[])clips_.ElementAt(clips_.Size() - 1);
				int l = Math.Max(c[0], p[0]), t = Math.Max(c[1], p[1]);
				c = new int[] { l, t, Math.Max(0, Math.Min(c[0] + c[2], p[0] + p[2]) - l), Math.Max(0, Math.Min(c[1] + c[3], p[1] + p[3]) - t) };
			}
			clips_.AddElement(c);
		}
		public void SetClip(int x, int y, int w, int h) { ClipRect(x, y, w, h, false); }
		public void PopClip() { if (clips_.Size() > 0) clips_.RemoveElementAt(clips_.Size() - 1); }

		public void PushMatrix(Matrix m) { matrices_.AddElement(new float[] { m.sx_, m.sy_, m.px_, m.py_ }); }
		public void PopMatrix() { if (matrices_.Size() > 0) matrices_.RemoveElementAt(matrices_.Size() - 1); }

		// images and shapes draw nothing
		public void FillRect(int x, int y, int w, int h) { }
		public void FillRect(float x, float y, float w, float h) { }
		public void DrawRect(int x, int y, int w, int h) { }
		public void DrawLine(int x1, int y1, int x2, int y2, float width) { }
		public void DrawArc(int x, int y, int w, int h, float start, float angle, float width) { }
		public void FillArc(int x, int y, int w, int h, float start, float angle) { }
		public void DrawImage(Image img, int x, int y) { }
		public void DrawImage(Image img, float x, float y) { }
		public void DrawImage(Image img, int x, int y, int sx, int sy, int w, int h) { }
		public void DrawImage(Image img, float x, float y, int sx, int sy, int w, int h) { }
		public void DrawScaledImage(Image img, int x, int y, int w, int h, int sx, int sy, int sw, int sh) { }
		public void SetImageClip(int x, int y, int w, int h) { }
		public void ClearImageClip() { }
	}
}
