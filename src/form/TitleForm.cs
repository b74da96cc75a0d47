using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.io;
using main;
using surface;

namespace form
{
	// タイトル画面 (apdat_.frmTitle_): はじめから (名前入力へ) / つづきから (セーブを読む)
	public class TitleForm : MyFormBase
	{
		public const int FORM_ID = 1;
		public const string TITLE = "冒険者の街";
		static readonly string[] MENU = { "はじめから", "つづきから" };
		// セーブスロット: 記録は 0 システム, 1+slot 手動, 3+slot 自動
		public const int SAVE_SLOT_NUM = 2;

		public string newGameName_ = "ハジマリ村";	// 新しい街の名前
		public int selectSave_;	// 選んだセーブスロット
		public int select_;
		int mode_ = -1;	// スロットを選んでいる間: タイトルで選んだ行 (0 はじめから, 1 つづきから)
		int slotSelect_;
		string[] slotInfo_;	// スロットごとの街の名前と日付 (null: 空き)
		SubForm slotForm_;	// セーブデータの扱い (SubForm 20)
		SubForm dialog_;	// 上書きの確かめ

		public TitleForm() : base(FORM_ID)
		{
		}

		// 上下で選び、決定 (または行のタッチ 0x20000|行) で始める; セーブがあればスロットを選ぶ
		public override bool Update()
		{
			apdat_.PlayBgm(AppData.BGM[0]);
			if (dialog_ != null)
			{
				bool yes = dialog_.result_ == 0;
				dialog_ = null;
				return yes ? StartNewGame() : true;
			}
			if (slotForm_ != null)
			{
				return SlotAction();
			}
			int n = mode_ == -1 ? MENU.Length : SAVE_SLOT_NUM;
			int select = mode_ == -1 ? select_ : slotSelect_;
			int tv = view_.touchValue_;
			bool touched = tv != -1 && (tv & ~0xFFFF) == 0x20000 && (tv & 0xFFFF) < n;
			if (touched)
			{
				select = tv & 0xFFFF;
			}
			if (canvas_.CheckKeyRepeat(CM.KEY_UP))
			{
				select = (select - 1 + n) % n;
			}
			if (canvas_.CheckKeyRepeat(CM.KEY_DOWN))
			{
				select = (select + 1) % n;
			}
			if (mode_ == -1)
			{
				select_ = select;
			}
			else
			{
				slotSelect_ = select;
				if (apdat_.IsPushSoftLabel(2))
				{
					mode_ = -1;
					return true;
				}
			}
			if (!touched && !canvas_.CheckKeyPulse(CM.KEY_OK))
			{
				return true;
			}
			if (mode_ == -1)
			{
				ReadSlotInfo();
				bool saved = false;
				for (int i = 0; i < SAVE_SLOT_NUM; i++)
				{
					saved |= slotInfo_[i] != null;
				}
				if (saved)
				{
					mode_ = select_;
					slotSelect_ = 0;
					return true;
				}
				selectSave_ = 0;
				return select_ == 0 ? StartNewGame() : Push(MakeDialog("セーブデータがありません"));
			}
			selectSave_ = slotSelect_;
			if (slotInfo_[selectSave_] == null)
			{
				return mode_ == 0 ? StartNewGame() : Push(MakeDialog("セーブデータがありません"));
			}
			if (mode_ == 0)
			{
				dialog_ = MakeDialog("今のセーブデータに<br>上書きされます", BUTTONSTR_HAI_IIE, 1);
				return Push(dialog_);
			}
			slotForm_ = new SubForm(20, 130, 114 + slotSelect_ * 24);
			return Push(slotForm_);
		}

		// スロットの扱いが閉じたあと: 0 つづきから, 1 はじめから (上書きを確かめた), 2 データ削除 (確かめた)
		bool SlotAction()
		{
			SubForm form = slotForm_;
			slotForm_ = null;
			if (form.result_ == 0 && form.dialog_ == null)
			{
				try
				{
					apdat_.LoadGame(selectSave_, false);
					mode_ = -1;
					return formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
				}
				catch (System.Exception e)
				{
					Log.Info(e);
					return Push(MakeDialog("セーブデータを<br>読み込めませんでした"));
				}
			}
			if (form.dialog_ == null)
			{
				return true;
			}
			if (form.result_ == 1)
			{
				return StartNewGame();
			}
			RecordStore.DeleteRecord(0, 1 + selectSave_);
			ReadSlotInfo();
			return true;
		}

		bool StartNewGame()
		{
			mode_ = -1;
			return Push(new SubForm(SubForm.TYPE_NEWGAME));
		}

		void ReadSlotInfo()
		{
			slotInfo_ = new string[SAVE_SLOT_NUM];
			for (int i = 0; i < SAVE_SLOT_NUM; i++)
			{
				byte[] data = RecordStore.ReadRecord(0, 1 + i);
				if (data != null)
				{
					Property p = new Property(apdat_.defSaveP_, apdat_.defSaveI_, apdat_.defSaveL_, apdat_.defSaveS_, apdat_.defSaveB_);
					p.Load(data);
					slotInfo_[i] = p.strs[0] + " " + (p.ints[1] + 1) + "年目 " + (p.ints[2] + 1) + "月";
				}
			}
		}

		// 題名と選択肢 (上に画面が重なっている間は背景とその画面のソフトキーだけ)
		public override void Draw(Graphics g)
		{
			g.SetColor(Graphics.GetColorOfRGB(120, 180, 110));
			g.FillRect(0, 0, 240, 240);
			SetSoftLabel(AppData.softLabels_[0], mode_ == -1 ? null : AppData.softLabels_[2]);	// 選択 (決定); スロットの一覧は戻るも
			DrawSoftLabels(g, GameForm.VIEW_Y + GameForm.VIEW_H - 14);
			if (!apdat_.IsTopForm(this))
			{
				return;
			}
			PushFontSize(g, 20);
			g.SetColor(SubForm.SC_WINDOW_TITLE);
			g.DrawString(TITLE, 120, 60, Graphics.CENTER);
			BackFontSize(g);
			if (mode_ != -1)
			{
				// セーブスロット
				apdat_.DrawWindow3(g, 16, 104, 208, 56);
				for (int i = 0; i < SAVE_SLOT_NUM; i++)
				{
					int y2 = 112 + i * 24;
					if (i == slotSelect_)
					{
						g.SetColor(SubForm.SC_WINDOW_SELECT);
						g.FillRect(22, y2 - 4, 196, 22);
					}
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString("スロット" + (i + 1) + " " + (slotInfo_[i] != null ? slotInfo_[i] : "データなし"), 28, y2);
					GameView.AddTouch(g, 11, 16, y2 - 4, 208, 24, 0x20000 | i);
				}
				return;
			}
			apdat_.DrawWindow3(g, 60, 138, 120, 52);
			for (int i = 0; i < MENU.Length; i++)
			{
				int y = 146 + i * 20;
				if (i == select_)
				{
					g.SetColor(SubForm.SC_WINDOW_SELECT);
					g.FillRect(68, y - 2, 104, 16);
				}
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				g.DrawString(MENU[i], 120, y, Graphics.CENTER);
				GameView.AddTouch(g, 11, 60, y - 4, 120, 20, 0x20000 | i);
			}
		}
	}
}
