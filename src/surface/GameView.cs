// The game's view: the touch regions that draw code registers each frame, and the tap they hand to the form.
using bririlin.unity.ui;
using bririlin.unity.surface;
using java.util;

namespace surface
{
	public class GameView
	{
		private const int SCREEN = 100000;	// a region that holds the whole screen
		private static GameView instance_ = null;

		public Vector touches_ = new Vector();	// object[]{int[]{id,x,y,w,h,value}, TouchOption} in drawing order
		public int touchValue_ = -1;	// value of the region tapped this frame (-1: none)
		public TouchOption touchOption_ = null;	// its option (extendValue_ ...)

		public static GameView GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new GameView();
			}
			return instance_;
		}

		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value)
		{
			AddTouch(g, id, x, y, w, h, value, null);
		}

		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption option)
		{
			GetInstance().touches_.AddElement(new object[] { new int[] { id, x + g.GetOriginX(), y + g.GetOriginY(), w, h, value }, option });
		}

		public static void AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame, int value)
		{
			AddTouch(g, id, x, y, seb, frame, value, null);
		}

		public static void AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame, int value, TouchOption option)
		{
			int[] r = seb.GetBoundingRect();
			AddTouch(g, id, x + r[0], y + r[1], r[2], r[3], value, option);
		}

		// the whole screen: "tap to go on" is the OK key (its bit index 20, as AddTouch(5, 20, ..))
		public static void AddTouch(int id, TouchOption option)
		{
			AddTouch(id, 20, option);
		}

		public static void AddTouch(int id, int value, TouchOption option)
		{
			GetInstance().touches_.AddElement(new object[] { new int[] { id, -SCREEN, -SCREEN, SCREEN * 2, SCREEN * 2, value }, option });
		}

		public void ClearTouchComponent()
		{
			touches_.RemoveAllElements();
		}

		// host: a tap at (x, y) takes the value of the topmost region holding it; the frame hands it to the top form (FormBase.Touch)
		public void Tap(int x, int y)
		{
			for (int i = touches_.Size() - 1; i >= 0; i--)
			{
				object[] t = (object[]) touches_.ElementAt(i);
				int[] r = (int[]) t[0];
				TouchOption o = (TouchOption) t[1];
				int[] m = (o != null) ? o.margin_ : new int[4];
				if (x >= r[1] - m[0] && y >= r[2] - m[1] && x < r[1] + r[3] + m[2] && y < r[2] + r[4] + m[3])
				{
					touchValue_ = r[5];
					touchOption_ = o;
					return;
				}
			}
		}

		public int GetX()
		{
			return 0;
		}

		public int GetY()
		{
			return 0;
		}

		// percent
		public int GetScaleRatio()
		{
			return 100;
		}

		public int GetSideSoftWidth()
		{
			return 0;
		}

		public int GetGameWidth()
		{
			return 240;
		}

		public int GetGameHeight()
		{
			return 240;
		}
	}
}
