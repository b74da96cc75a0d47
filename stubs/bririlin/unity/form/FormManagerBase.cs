// Stand-in for the bririlin framework's FormManagerBase: the form stack (bottom to top) and the frame.
using System.Collections.Generic;
using bririlin.unity.ui;

namespace bririlin.unity.form {
	public class FormManagerBase {
		public static FormManagerBase current_;	// the running manager, for the host
		public List<FormBase> forms_ = new List<FormBase>();
		public int targetFps_;

		protected FormManagerBase() {
			current_ = this;
		}

		public void SetTargetFps(int fps) {
			targetFps_ = fps;
		}

		public virtual void Resume() {
		}

		protected virtual void PreUpdate() {
		}

		protected virtual void Updated() {
		}

		protected virtual void PreDraw() {
		}

		protected virtual void Drawn() {
		}

		// true: the application may end
		protected virtual bool DoTerminationDialog() {
			return true;
		}

		public FormBase GetTopForm() {
			return forms_.Count > 0 ? forms_[forms_.Count - 1] : null;
		}

		public FormBase GetCurrentForm() {
			return GetTopForm();
		}

		public FormBase GetForm(int i) {
			return forms_[i];
		}

		public bool Push(FormBase form) {
			forms_.Add(form);
			return true;
		}

		// puts form just above parent (on top if parent is not on the stack)
		public bool Push(FormBase parent, FormBase form) {
			int i = forms_.IndexOf(parent);
			forms_.Insert(i < 0 ? forms_.Count : i + 1, form);
			return true;
		}

		public bool Pop() {
			if (forms_.Count == 0) {
				return false;
			}
			forms_.RemoveAt(forms_.Count - 1);
			return true;
		}

		// form becomes the only form
		public bool ChangeCurrentForm(FormBase form, bool b) {
			forms_.Clear();
			forms_.Add(form);
			return true;
		}

		// every form is drawn every frame here, so a request to redraw all has nothing to do
		public void DrawAllForms() {
		}

		public bool RemoveAllForms() {
			forms_.Clear();
			return true;
		}

		// host: one frame (the tap, if any, goes to the top form first); false once the last form has gone
		public bool RunFrame(Graphics g) {
			if (forms_.Count == 0) {
				return true;
			}
			PreUpdate();
			int touch = global::surface.GameView.GetInstance().touchValue_;
			if (touch != -1) {
				GetTopForm().Touch(touch);
			}
			GetTopForm().Update();
			Updated();
			g.BeginFrame();
			PreDraw();
			for (int i = 0; i < forms_.Count; i++) {
				forms_[i].Draw(g);
			}
			Drawn();
			return forms_.Count > 0;
		}

		// host: the player quits
		public bool Quit() {
			return DoTerminationDialog();
		}
	}
}
