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
		// セーブスロット: 記録は 0 システム, 1+slot 手動, 3+slot 自動なので 2 つまで置けるが、この版は 1 つ
		public const int SAVE_SLOT = 0;

		public string newGameName_ = "ハジマリ村";	// 新しい街の名前
		public int selectSave_;	// 選んだセーブスロット
		public int select_;

		public TitleForm() : base(FORM_ID)
		{
		}

		// 上下で選び、決定 (または行のタッチ 0x20000|行) で始める
		public override bool Update()
		{
			apdat_.PlayBgm(AppData.BGM[0]);
			int tv = view_.touchValue_;
			bool touched = tv != -1 && (tv & ~0xFFFF) == 0x20000 && (tv & 0xFFFF) < MENU.Length;
			if (touched)
			{
				select_ = tv & 0xFFFF;
			}
			if (canvas_.CheckKeyRepeat(CM.KEY_UP))
			{
				select_ = (select_ - 1 + MENU.Length) % MENU.Length;
			}
			if (canvas_.CheckKeyRepeat(CM.KEY_DOWN))
			{
				select_ = (select_ + 1) % MENU.Length;
			}
			if (!touched && !canvas_.CheckKeyPulse(CM.KEY_OK))
			{
				return true;
			}
			selectSave_ = SAVE_SLOT;
			if (select_ == 0)
			{
				return Push(new SubForm(SubForm.TYPE_NEWGAME));
			}
			if (RecordStore.ReadRecord(0, 1 + selectSave_) == null)
			{
				return Push(MakeDialog("セーブデータがありません"));
			}
			try
			{
				apdat_.LoadGame(selectSave_, false);
				return formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
			}
			catch (System.Exception e)
			{
				Log.Info(e);
				return Push(MakeDialog("セーブデータを<br>読み込めませんでした"));
			}
		}

		// 題名と選択肢 (上に画面が重なっている間は背景だけ)
		public override void Draw(Graphics g)
		{
			g.SetColor(Graphics.GetColorOfRGB(120, 180, 110));
			g.FillRect(0, 0, 240, 240);
			if (!apdat_.IsTopForm(this))
			{
				return;
			}
			PushFontSize(g, 20);
			g.SetColor(SubForm.SC_WINDOW_TITLE);
			g.DrawString(TITLE, 120, 60, Graphics.CENTER);
			BackFontSize(g);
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
