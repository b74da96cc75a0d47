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

		// called each frame while the form is on top
		public virtual bool Update() {
			return true;
		}

		public virtual void Draw(Graphics g) {
		}
	}
}
