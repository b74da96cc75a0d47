using System;
using bririlin.unity.ui;
using bririlin.unity.form;
using bririlin.unity.util;
using main;
using surface;

namespace form
{
	// ゲームの画面の基本: 共通のフィールド、フォームの積み下ろし、ダイアログ、ソフトキー、タッチ値、翻訳
	public class MyFormBase : FormBase
	{
		public static readonly string[] BUTTONSTR_HAI_IIE = { "はい", "いいえ" };
		public const int WNDFLAG_BOX = 1;	// DrawWindow: 中に箱を描く
		// DrawWindow の戻り値: 箱の左上右下
		public const int WNDRET_BOX_LEFT = 0;
		public const int WNDRET_BOX_TOP = 1;
		public const int WNDRET_BOX_RIGHT = 2;
		public const int WNDRET_BOX_BOTTOM = 3;
		public const int TOUCH_SOFT = 0x30000;	// ソフトキーの文字のタッチ値 (| AppData.softLabels_ の番号)

		public AppData apdat_;
		public Canvas canvas_;
		public FormManager formMan_;
		public GameView view_;
		public IApplication app_;
		public int x_;
		public int y_;
		public int result_ = -1;	// ダイアログの答え (-1: 取り消し)
		public int dialogId_;
		public bool untilActiveHide_;
		public string err_method;
		public string[] softLabel_ = new string[4];

		// タッチ値 (設定の値など): 番号 -> 値
		public static int[] touchValues_ = new int[64];
		public static bool[] touchValueSet_ = new bool[64];

		public MyFormBase() : this(0)
		{
		}

		public MyFormBase(int id) : base(id)
		{
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			view_ = GameView.GetInstance();
			app_ = IApplication.GetCurrentApp();
		}

		// この画面の上に積んで開く (もう積んであれば何もしない)
		public bool Push(FormBase form)
		{
			if (formMan_.forms_.Contains(form))
			{
				return true;
			}
			formMan_.Push(this, form);
			if (form is SubForm)
			{
				((SubForm)form).Init();
			}
			return true;
		}

		// 文字だけのときは確認ダイアログにして積む
		public bool Push(string text)
		{
			return Push(MakeDialog(text));
		}

		// この画面を下ろす
		public bool Pop()
		{
			return formMan_.forms_.Remove(this);
		}

		// ダイアログ: ボタン1つ (type 2) / ボタンを選ぶ (type 1); select は最初に選んでいるボタン
		public static SubForm MakeDialog(string text)
		{
			SubForm form = new SubForm(2);
			form.text_ = text;
			form.selectButtons_ = new string[] { "OK" };
			return form;
		}

		public static SubForm MakeDialog(string text, string[] buttons)
		{
			return MakeDialog(text, buttons, 0);
		}

		public static SubForm MakeDialog(string text, string[] buttons, int select)
		{
			SubForm form = new SubForm(1);
			form.text_ = text;
			form.selectButtons_ = buttons;
			form.select_ = select;
			return form;
		}

		// 会話ウインドウ (type 0) に1ページの文を出す; chara は話す冒険者 (-1: なし), arg は <0> <1>.. ("\t" 区切り)
		public static SubForm MakeTalkForm(int chara, string text, string arg)
		{
			SubForm form = new SubForm(0);
			form.humanCharaIndex_ = chara;
			if (arg != null && arg.Length > 0)
			{
				form.talkArg_ = StringUtil.Split(arg, "\t");
				text = StringUtil.Replace(text, form.talkArg_);
			}
			form.textAry_ = new string[] { text };
			form.textIdx_ = 0;
			form.textLay_.SetText(text);
			return form;
		}

		public void SetSoftLabel(string left, string right)
		{
			SetSoftLabel(left, right, null, null);
		}

		public void SetSoftLabel(string left, string right, string left2, string right2)
		{
			softLabel_ = new string[] { left, right, left2, right2 };
		}

		public string GetLeftSoftLabel()
		{
			return softLabel_[0];
		}

		// 一番上の画面のソフトキー 左, 右, 左2, 右2 を y の行に; タップはその番号のソフトキー (Touch)
		public void DrawSoftLabels(Graphics g, int y)
		{
			string[] labels = ((MyFormBase)formMan_.GetTopForm()).softLabel_;
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			for (int i = 0; i < labels.Length; i++)
			{
				int n = System.Array.IndexOf(AppData.softLabels_, labels[i]);
				int x = i % 2 == 0 ? GameForm.VIEW_X + i * 30 : GameForm.VIEW_X + GameForm.VIEW_W - 60 - (i - 1) * 30;
				if (n >= 0)
				{
					g.DrawString(labels[i], i % 2 == 0 ? x + 2 : x + 58, y, i % 2 == 0 ? Graphics.LEFT : Graphics.RIGHT);
					GameView.AddTouch(g, 2, x, y - 4, 60, 18, TOUCH_SOFT | n);
				}
			}
		}

		// 翻訳: "<0>" "<1>".. に arg ("\t" 区切り) を入れる
		public static string LT(string text)
		{
			return text;
		}

		public static string LT(string text, object arg)
		{
			return StringUtil.Replace(text, StringUtil.Split(string.Empty + arg, "\t"));
		}

		// DrawString に渡す書式 (大きさ,色,ずれ)
		public static object LF(string layout)
		{
			return layout;
		}

		public static bool Jp()
		{
			return Language.Japanese();
		}

		public bool En()
		{
			return Language.English();
		}

		// 金額 "1,234G"
		public static string YEN(string unit, long value)
		{
			return value.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture) + unit;
		}

		// タップされた場所の値: 一覧の行 (0x20000|行) はその行を選んで決定 (OK); ソフトキーの文字はそのソフトキー; 矢印などのキーは FormBase が押す
		public override void Touch(int value)
		{
			if ((value & ~0xFFFF) == TOUCH_SOFT)
			{
				Canvas.softPushed_ = value & 0xFFFF;
				if (Canvas.softPushed_ != 0)
				{
					return;
				}
				value = 20;	// 選択 は決定と同じ
			}
			if ((value & ~0xFFFF) == 0x20000)
			{
				Select(value & 0xFFFF);
				value = 20;
			}
			base.Touch(value);
		}

		// 行を選ぶ: 選択 (select_) を持つ画面が上書きする
		public virtual void Select(int row)
		{
		}

		// タッチ値: 番号 key の値 v を1つの int にする (AddTouch の値)
		public static int Tv(int key, int v)
		{
			return 0x40000000 | (key << 16) | (v & 0xFFFF);
		}

		public int GetTouchValue(int key)
		{
			return GetTouchValue(key, 0);
		}

		// 番号 key の値; このフレームに Tv(key, v) の場所がタップされていれば v になる
		public int GetTouchValue(int key, int def)
		{
			int t = view_.touchValue_;
			if (t != -1 && (t & 0x40000000) != 0 && ((t >> 16) & 0x3FFF) == key)
			{
				SetTouchValue(key, (short)(t & 0xFFFF));
			}
			return touchValueSet_[key] ? touchValues_[key] : def;
		}

		public void SetTouchValue(int key, int value)
		{
			if (GameDefines.ADMOB_ENABLE && key == SubForm.CONFIG_VALUES[SubForm.CONFIG_ORIENTATION] && value == -1)
			{
				return;	// 画面回転の「自動」(横画面) は正式版だけ
			}
			touchValues_[key] = value;
			touchValueSet_[key] = true;
		}

		public void SetFontSize(Graphics g, int size)
		{
			g.SetFont(new Font(size));
		}

		public void ResetFontSize(Graphics g)
		{
			g.SetFont(null);
		}

		// 今の字を覚えて大きさを変える / 覚えた字に戻す
		private static java.util.Vector fonts_ = new java.util.Vector();

		public static void PushFontSize(Graphics g, int size)
		{
			fonts_.AddElement(g.GetFont());
			g.SetFont(new Font(size));
		}

		public static void BackFontSize(Graphics g)
		{
			if (fonts_.Size() > 0)
			{
				g.SetFont((Font)fonts_.ElementAt(fonts_.Size() - 1));
				fonts_.RemoveElementAt(fonts_.Size() - 1);
			}
		}

		// 題のついたウインドウ (画面の中央); 箱の左上右下を返す
		public int[] DrawWindow(Graphics g, int w, int h, string title, int padX, int padY, int headH, int footH, int flag)
		{
			apdat_.DrawWindow(g, w, h, 0, title);
			int[] box = { 120 - w / 2 + padX, 120 - h / 2 + headH, 120 + w / 2 - padX, 120 + h / 2 - footH - padY };
			if ((flag & WNDFLAG_BOX) != 0)
			{
				apdat_.DrawBox(g, box[WNDRET_BOX_LEFT], box[WNDRET_BOX_TOP], box[WNDRET_BOX_RIGHT], box[WNDRET_BOX_BOTTOM]);
			}
			return box;
		}

		// 箱の下の説明文の y
		public int GetBoxFooterY(int boxBottom)
		{
			return boxBottom + 8;
		}
	}
}
