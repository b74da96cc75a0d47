// Stand-in for the bririlin framework's TouchOption: the settings of a touch region, kept as given.
namespace bririlin.unity.surface {
	public class TouchOption {
		public int[] types_;
		public int[] margin_ = new int[4];	// left, top, right, bottom
		public int extendValue_ = -1;	// a second value the tap also hands over
		public int flag_;
		public int[] drag_;	// x, y, w, h and two more of a drag slider

		public static TouchOption Create() {
			return new TouchOption();
		}

		public static TouchOption Create(int type) {
			return Create(new int[] { type });
		}

		public static TouchOption Create(int[] types) {
			TouchOption o = new TouchOption();
			o.types_ = types;
			return o;
		}

		// the game's calls give the sides as left, right, top, bottom (rows widen sideways, up/down arrows reach up/down)
		public TouchOption Margin(int left, int right, int top, int bottom) {
			margin_ = new int[] { left, top, right, bottom };
			return this;
		}

		public TouchOption ExtendValues(int value) {
			extendValue_ = value;
			return this;
		}

		public TouchOption Flag(int flag) {
			flag_ = flag;
			return this;
		}

		public static TouchOption Drag(int x, int y, int w, int h, int a, int b) {
			TouchOption o = new TouchOption();
			o.drag_ = new int[] { x, y, w, h, a, b };
			return o;
		}
	}
}
