// Stand-in for the bririlin framework's FormBase: one screen on the form stack.
using bririlin.unity.ui;

namespace bririlin.unity.form {
	public class FormBase {
		protected int formId_;

		public FormBase() {
		}

		public FormBase(int id) {
			formId_ = id;
		}

		public int GetId() {
			return formId_;
		}

		// the frame hands the top form the value of the touch region tapped, before its Update:
		// a key's bit index (16 left, 17 up, 18 right, 19 down, 20 OK) presses that key
		public virtual void Touch(int value) {
			if (value >= 16 && value <= 20) {
				Canvas.GetInstance().SetKeys(1 << value);
			}
		}

		// called each frame while the form is on top
		public virtual bool Update() {
			return true;
		}

		public virtual void Draw(Graphics g) {
		}
	}
}
