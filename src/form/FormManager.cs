/*
 * Runs the app's form stack as a lazily created singleton with a 20 fps target. Before each update
 * it maps soft key 0 to a touch on the top form. When a SubForm is on top, it compares that form
 * with the form, type and character recorded on the previous pass to set a wait or a touch-invalid
 * time. It also counts update loops and can route quitting through TalkingDataGA.
 */
using UnityEngine;
using java.lang;
using bririlin.unity.form;
using main;
using game;

namespace form
{
    public class FormManager : FormManagerBase
    {
        private static FormManager instance_ = null;

        public static FormManager GetInstance()
        {
            if (instance_ == null)
            {
                instance_ = new FormManager();
            }
            return instance_;
        }

        internal FormManager() : base()
        {
            SetTargetFps(20);
            // -1 marks that no top form has been recorded yet.
            this.lastTopFormId_ = -1;
            this.lastTopFormType_ = -1;
        }

        private int lastTopFormId_;
        private int lastTopFormType_;
        private int lastTopFormChara_;
        public int loopCounter_;

        public override void Resume()
        {
            base.Resume();
        }

        protected override void PreUpdate()
        {
            base.PreUpdate();

            FormBase formT = this.GetTopForm();
            // The cast throws if the top form is not a MyFormBase.
            if (bririlin.unity.ui.Canvas.softPushed_ == 0 && ((MyFormBase)formT).GetLeftSoftLabel() == AppData.softLabels_[0])
            {
                formT.Touch(MyFormBase.TOUCH_SOFT);	// ソフトキー0: 選択の文字のタップと同じ (決定)
            }

            if (formT.GetId() == SubForm.FORM_ID)
            {
                SubForm subForm = (SubForm)formT;
                // The first check means the previous top form was also a SubForm, so the same
                // type-0 SubForm whose character index changed gets a wait of 5.
                if (formT.GetId() == this.lastTopFormId_
                    && subForm.type_ == 0
                    && subForm.type_ == this.lastTopFormType_
                    && subForm.humanCharaIndex_ != this.lastTopFormChara_)
                {
                    subForm.wait_ = 5;
                }
                // Going straight from GameForm to a type-0 SubForm records the current time in
                // touchInvalidTime_.
                if (this.lastTopFormId_ == GameForm.FORM_ID
                    && subForm.type_ == 0)
                {
                    subForm.touchInvalidTime_ = JSystem.CurrentTimeMillis();
                }
                this.lastTopFormType_ = subForm.type_;
                this.lastTopFormChara_ = subForm.humanCharaIndex_;
            }

            // This is recorded last, so the checks above compare against the previous pass.
            this.lastTopFormId_ = formT.GetId();
        }

        protected override void Updated()
        {
            AppData appData = AppData.GetInstance();
            // The modulo keeps the counter from overflowing: int.MaxValue - 1 becomes
            // int.MaxValue, and int.MaxValue % int.MaxValue is 0.
            this.loopCounter_ = (this.loopCounter_ + 1) % int.MaxValue;

            base.Updated();
        }

        protected override void PreDraw()
        {
            base.PreDraw();
        }

        protected override void Drawn()
        {
            base.Drawn();
        }

        protected override bool DoTerminationDialog()
        {
            Debug.LogWarning("DoTerminationDialog");

            if (GameDefines.B_NeedCallSDKQuit)
            {
                TalkingDataGA.DoSDKCallQuit();
                // Returning false after the SDK quit call skips the base termination dialog.
                return false;
            }

            return base.DoTerminationDialog();
        }
    }
}
