using System;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.surface;
using java.lang;
using java.util;
using data;
using game;
using main;
using surface;

namespace form
{
	// SubForm の残り: 画面番号と定数、フィールド、コンストラクタ、画面を開く準備、メニュー、会話、描画のつなぎ
	public partial class SubForm : MyFormBase
	{
		public const int FORM_ID = 4;

		// タッチの値の印: 一覧の行 (Tactile | 行)
		public enum GapTag
		{
			Tactile = 0x20000,
		}

		// 画面 (type_) の番号; 座標、キー、イベント番号、フラグとしても使われる
		public const int TYPE_QUEST_CONTINUE = 33;
		public const int TYPE_INFO_TOWN = 34;
		public const int TYPE_DEVELMP_TOP = 41;
		public const int TYPE_DEVELMP_ITEMSELECT = 42;
		public const int TYPE_DEVELMP_RecipeSelect = 43;
		public const int TYPE_DEVELMP_ANIME1 = 44;
		public const int TYPE_DEVELMP_GETRECIPE = 46;
		public const int TYPE_DEVELMP_CREATE = 47;
		public const int TYPE_AS_RANKUP_TOWN_AUTO = 49;
		public const int TYPE_AS_EVENT_SELECT = 51;
		public const int TYPE_AS_EVENT_INFO = 52;
		public const int TYPE_AS_EVENT_AFTER = 54;
		public const int TYPE_CAMERAMOVE_MA = 55;
		public const int TYPE_CAMERAMOVE_DUNGEON = 57;
		public const int TYPE_MANYAPPEAHUMAN = 59;
		public const int TYPE_CHARA_JOBCHANGE_INFO = 62;
		public const int TYPE_CHARA_JOBCHANGE_ANIME = 63;
		public const int TYPE_CHARA_PRESENT_ITEMSELECT = 64;
		public const int TYPE_CHARA_PRESENT_ITEMSELECT_INFO = 65;
		public const int TYPE_CHARA_EQUIP_EFFECT = 68;
		public const int TYPE_CHARA_LVMAX = 70;
		public const int TYPE_EQUIP_INFO = 71;
		public const int TYPE_EQUIP_INFO_FROM_TENANT = 72;
		public const int TYPE_EQUIP_INFO_FROM_PRESENT = 73;
		public const int TYPE_TENANT_ITEMSELECT = 75;
		public const int TYPE_TENANT_ANIME1 = 76;
		public const int TYPE_TENANT_ANIME2 = 77;
		public const int TYPE_TENANT_SERVICE = 78;
		public const int TYPE_TENANT_EQUIPLIST = 79;
		public const int TYPE_TENANT_LVUP_ANIME = 81;
		public const int TYPE_SHOPPING_TOP = 83;
		public const int TYPE_SHOPPING_ITEMSELECT = 84;
		public const int TYPE_SHOPPING_ACT_AFTER = 86;
		public const int TYPE_MEDAL_LIST = 87;
		public const int TYPE_MEDAL_CELEMONY = 88;
		public const int TYPE_MONSTER_NEWAPPEAR = 89;
		public const int TYPE_MONSTER_INFO = 92;
		public const int TYPE_GET_OBJ_FROM_CHARA = 94;
		public const int TYPE_GET_OBJ_FROM_AWARD = 95;
		public const int TYPE_GET_MYHOME = 96;
		public const int TYPE_TAX_INCOME = 98;
		public const int TYPE_BOSS_APPEAR = 99;

		// Draw_icon の種類
		public const int TYPE_ICON_ROULETTEBAR = 0;
		public const int TYPE_ICON_ITEM = 1;
		public const int TYPE_ICON_WEAPON = 2;
		public const int TYPE_ICON_ARMOUR = 3;
		public const int TYPE_ICON_ACCESSORY = 4;
		public const int TYPE_ICON_NUM = 5;
		public const int TYPE_ICON_JOBCHANGE = 6;
		public const int TYPE_ICON_CHARA = 7;
		public const int TYPE_ICON_MATERIAL = 8;
		public const int TYPE_ICON_BACK = 9;
		public const int TYPE_ICON_ITEM2 = 10;
		public const int TYPE_ICON_WEAPON2 = 11;
		public const int TYPE_ICON_ARMOUR2 = 12;
		public const int TYPE_ICON_MAP = 13;
		public const int TYPE_ICON_SCROLL = 14;
		public const int TYPE_ICON_ACCESSORY2 = 15;
		public const int TYPE_ICON_ANIME = 16;

		// ウインドウの大きさ、位置
		public const int DEF_WSIZE_H3 = 186;
		public const int DEF_WSIZE_H7 = 200;
		public const int DEF_WSIZE_H8 = 128;
		public const int DEF_WSIZE_H9 = 136;
		public const int MAINMENUBAR_ADD = 20;
		public const int TRCY = 130;
		public const int TR_DIS = 150;
		public const int UPARROW_ADDH = -10;

		// 演出のフレーム
		public static readonly int[] ASEVENT_ANIME_TIME = { 20, 40, 60 };
		public static readonly int[] CHARAITEM_ANIME_TIME = { 10, 40, 50 };
		public static readonly int[] CHARAPUTUP_ANIME_TIME = { 20, 56, 70, 80 };
		public static readonly int[] CHARAPUTUP_ANIME_TIME_OPEN = { 20, 62, 76, 86 };
		public const int DUNGEONGATHER_ANIME_END = 300;
		public static readonly int[] GETMYHOME_ANIME1 = { 40, 40 };
		public static readonly int[] GETMYHOME_ANIME2 = { 60 };
		public static readonly int[] JOBCHANGE_ANIME = { 40, 60 };
		public static readonly int[] MANYHUMAN_ANIME = { 20, 40 };
		public static readonly int[] MC_ANIME_TIME = { 10, 20, 30, 40, 60 };
		public static readonly int[] MC_ANIME_TIME3 = { 10, 20, 30, 40, 50 };
		public static readonly int[] MPOT_ANIME_TIME1 = { 10, 20, 30, 100 };
		public static readonly int[] PRESENT_ANIME = { 30, 60 };
		public static readonly int[] PRESENT_ANIME_P1 = { 0, 30, 60 };
		public static readonly int[] QUESTCONTINUE_ANIME_TIME = { 20, 40 };
		public static readonly int[] TENANTITEM_ANIME_TIME1 = { 10, 30, 40, 46, 46, 70, 76, 90 };
		public static readonly int[] TENANTITEM_ANIME_TIME2 = { 10, 40, 50, 60, 70 };
		public static readonly int[] TENANTLVUP_ANIME_TIME1 = { 40, 40 };
		public static readonly int[] TENANTLVUP_ANIME_TIME2 = { 60 };
		// 街ランクアップ: 0 門が開く, 1 松明・女神像, 2 燭台 (冒険者が運ぶ)
		public static readonly int[] TOWNRANKUP_ANIME = { 10, 30, 40, 50, 70 };
		public static readonly int[] TOWNRANKUP_ANIME3 = { 10, 40, 50, 90 };
		public static readonly int[][] TOWNRANKUP_ANIME_ALL = { TOWNRANKUP_ANIME, new int[] { 20, 50 }, TOWNRANKUP_ANIME3 };
		public static readonly int[] TOWNRANKUP_CARRYPY = { 150, 140 };
		public static readonly int[] TOWNRANKUP_CARRYTIME = { 8, 18, 24 };
		// {x, y, 並び順, 向き, 層}
		public static readonly int[][] TOWNRANKUP_POS = {
			new int[] { 60, 120, 0, 1, 0 }, new int[] { 84, 126, 1, 1, 0 }, new int[] { 108, 120, 2, 1, 0 },
			new int[] { 132, 126, 3, 1, 0 }, new int[] { 156, 120, 4, 1, 0 }, new int[] { 180, 126, 5, 1, 0 },
		};

		// 色
		public static readonly int SC_WINDOW_RED = Graphics.GetColorOfRGB(200, 0, 0);
		public static readonly int SC_WINDOW_BTM_BLACK = Graphics.GetColorOfRGB(0, 0, 0);
		public static readonly int SC_WINDOW_TITLE = Graphics.GetColorOfRGB(255, 255, 255);
		public static readonly int SC_WINDOW_TITLE2 = Graphics.GetColorOfRGB(0x40, 0x30, 0x20);

		// 特別なキャラの絵 (Draw_spChara の番号ごと)
		public static readonly int[] SPCHARA_SEB = { 31, 31, 46, 38, 72 };
		public static readonly int[] SPCHARA_IMG = { 126, 172, 171, 173, 174 };

		// お店
		public const string PUMPKIN_NAME = "ﾊﾟﾝﾌﾟｷﾝ商会";
		public static readonly string[] SHOPMODE_HELPMSGS = { "何を買いますか?", "何を売りますか?" };
		public const string TBMODE_HELPMSG_ALLWAYS = "まいどありがとうございます!";
		public const string TBMODE_HELPMSG_WELCOME = "いらっしゃいませ!";
		public static string shopMode_helpMsg;
		public static int shopMode_helpMsgCnt;
		public static int shopMode_helpMsgMoney;

		// 設定 (type 12): 行と、その値のタッチ値の番号
		public const int CONFIG_BGM = 0;
		public const int CONFIG_SE = 1;
		public const int CONFIG_SPEED = 2;
		public const int CONFIG_QUALITY = 3;
		public const int CONFIG_ORIENTATION = 4;
		public static readonly string[] CONFIG_NAMES = { "BGM音量", "SE音量", "速度", "画質", "画面回転" };
		public static readonly int[] CONFIG_VALUES = { 0, 1, 2, 3, 4 };
		public static readonly int[] CONFIG_VALUE_MAX = { 6, 6, 2, 2, 2 };
		public static readonly string[][] CONFIG_VALUE_NAMES = {
			new string[0], new string[0], new string[] { "はやい", "ふつう" }, new string[] { "速度優先", "画質優先" }, new string[] { "自動", "固定" },
		};
		public static readonly bool[] CONFIG_VALUE_REVERSE = { false, false, true, true, false };
		public const int CONFIG_EN_SPEED = 2;
		public const int CONFIG_EN_ORIENTATION = 3;
		public static readonly string[] CONFIG_EN_NAMES = { "BGM", "SE", "Speed", "Rotation" };
		public static readonly int[] CONFIG_EN_VALUES = { 0, 1, 2, 4 };
		public static readonly int[] CONFIG_EN_VALUE_MAX = { 6, 6, 2, 2 };
		public static readonly bool[] CONFIG_EN_VALUE_REVERSE = { false, false, true, false };

		// メニュー (FrameMenu): 画面ごとの項目番号と、番号ごとの名前
		private static readonly int[][] MENU_IDS = {
			new int[] { 0, 1, 2, 3, 4, 5, 6 }, new int[] { 7, 8, 9 }, new int[] { 13 }, new int[] { 10, 11, 12 },
			new int[0], new int[] { 14, 15, 16, 17, 18 }, new int[] { 20, 21, 22, 23, 24, 28 }, new int[] { 25, 26, 27 },
		};
		private static readonly int[] MENU_TYPES = { 3, 4, 5, 7, 8, 9, 10, 20 };
		public static readonly string[] MENU_NAMES = {
			"建設", "クエスト", "街", "魔法のツボ", "ショップ", "情報", "システム",
			"クエスト一覧", "クエスト中止", "プレゼント", "ランクアップ", "ショップ", "街イベント", "魔法のツボ",
			"街の情報", "冒険者", "収支", "アイテム", "装備品", "",
			"セーブ", "設定", "操作説明", "ハイスコア", "ゲーム終了", "つづきから", "はじめから", "データ削除", "タイトルへ",
		};

		public Vector[] arys;
		public Vector[] buildList_;
		public AsEventData asEventData_;
		public bool changeName;
		public Character2 chara_;
		public CharacterData charaData_;
		public int charaInfoChase;
		public SubForm dialog_;
		public SubForm dialog2_;
		public int dungen_nameCnt;
		public int[] eventIds_;
		public bool firstMedalList;
		public int getObjType_;
		public int getObjValue_;
		public int getObjValue2_;
		public int humanCharaIndex_;
		public int humanCharaType_;	// 話す人 (1: 冒険者 humanCharaIndex_)
		public int jingle_ = -1;
		public int loopCounter_;
		public MagicPotRecipe magicPotRecipe_;
		public MonsterData monsterData_;
		public int nextIndex_ = -1;	// 次の会話 (AppData.talks_ の行, -1: 終わり)
		public int pagesNum_;
		public int presentEva_;
		public string presentMsg_;
		public int saveState_;
		public string[] selectButtons_;
		public SubForm subForm_;
		public string[] talkArg_;
		public Tenant tenant_;
		public TenantData tenantData_;
		public string text_;
		public string[] textAry_;
		public int textIdx_;
		public TextLay textLay_ = new TextLay();
		public long touchInvalidTime_;
		public int twoFaceChara1_;
		public int twoFaceChara2_;
		public int udArrowCnt;
		public int wait_;
		private bool init_;

		static SubForm()
		{
			SC_WINDOW_BLACK = Graphics.GetColorOfRGB(0x1e, 0x1e, 0x1e);
			SC_WINDOW_BLUE = Graphics.GetColorOfRGB(0x00, 0x65, 0xff);
			SC_WINDOW_SELECT = Graphics.GetColorOfRGB(159, 189, 255);
			DUNGEONGATHER_ANIME = new int[] { 70, 80, 100 };
			QUESTSTART_AID = new int[] { 6, 12, 18, 24, 30, 36 };
			QUESTSTART_ANIME_TIME = new int[] { 10, 46, 56, 86, 96 };
			// 選択ボタンのタッチ範囲の広げ方 {x, y, w, h}
			DLGSEL_TRECT = new int[][] {
				new int[] { -8, -4, 8, 8 }, new int[] { 0, -4, 8, 8 }, new int[] { -8, -4, 16, 8 }, new int[] { -8, -4, 16, 8 },
			};
		}

		public SubForm(int type) : base(FORM_ID)
		{
			type_ = type;
			udat_ = UserData.GetInstance();
		}

		public SubForm(int type, int x, int y) : this(type)
		{
			x_ = x;
			y_ = y;
		}

		// みんなの冒険通信 (ページをめくる画面 15)
		public static SubForm MakeNews(int id, string arg)
		{
			SubForm form = new SubForm(15);
			form.value1_ = id;
			form.text_ = arg;
			form.pagesNum_ = 1;
			return form;
		}

		// 画面を開く準備 (積んだとき、または最初の描画の前に1度); false: 開かずに閉じた
		public bool Init()
		{
			if (init_)
			{
				return true;
			}
			init_ = true;
			if (type_ >= TYPE_AS_RANKUP_TOWN)
			{
				return Init2();
			}
			Vector before = ary1;
			if (IsMenu())
			{
				SetSoftLabel(AppData.softLabels_[type_ == 3 ? 3 : 0], AppData.softLabels_[2]);
			}
			else if (type_ == 13)
			{
				textLay_.SetText(apdat_.manualTexts_[0]);
			}
			else if (type_ == 21)
			{
				InitBuildList();
			}
			else if (type_ == 24)
			{
				InitQuestGather();
			}
			else if (type_ == 22 || type_ == TYPE_INFO_TENANT)
			{
				// クエスト一覧 / 施設一覧
				ary1 = new Vector();
				Vector list = (type_ == 22) ? apdat_.quests_ : udat_.tenantList_;
				for (int i = 0; i < list.Size(); i++)
				{
					ary1.AddElement(list.ElementAt(i));
				}
			}
			else if (type_ == 25 || type_ == 26)
			{
				ary1 = new Vector();
				UpdateQuestGatherList();
			}
			else if (type_ == 27 || type_ == 40 || type_ == TYPE_INFO_MEMBERLIST)
			{
				// 参加を頼める冒険者 (番号) / 冒険者一覧
				ary1 = new Vector();
				for (int i = 0; i < apdat_.characterData_.Length; i++)
				{
					CharacterData cd = apdat_.characterData_[i];
					if (cd.state_ == 0)
					{
						continue;
					}
					if (type_ != 27)
					{
						ary1.AddElement(cd);
					}
					else if (!BitUtil.Check(cd.flag_, 2))
					{
						ary1.AddElement(new JInteger(cd.id_));
					}
				}
			}
			else if (type_ == TYPE_QUEST_FINISH_MONSTER)
			{
				ary1 = new Vector();
				for (int i = 0; i < udat_.joinQuestList_.Size(); i++)
				{
					ary1.AddElement(udat_.joinQuestList_.ElementAt(i));
				}
			}
			else if (type_ == TYPE_INFO_ITEM || type_ == TYPE_DEVELMP_ITEMSELECT)
			{
				ary1 = new Vector();
				for (int i = 0; i < apdat_.itemData_.Length; i++)
				{
					if (apdat_.itemData_[i].haveNum_ > 0)
					{
						ary1.AddElement(apdat_.itemData_[i]);
					}
				}
				if (ary1.Size() == 0 && type_ == TYPE_INFO_ITEM)
				{
					apdat_.ExecEvent(15, null, null);
				}
			}
			else if (type_ == TYPE_INFO_EQUIP)
			{
				// 武器 / 防具(type_ 2) / 防具 / アクセサリー
				arys = new Vector[4];
				for (int i = 0; i < arys.Length; i++)
				{
					arys[i] = new Vector();
				}
				for (int i = 0; i < apdat_.weaponData_.Length; i++)
				{
					if (apdat_.weaponData_[i].state_ != 0)
					{
						arys[0].AddElement(apdat_.weaponData_[i]);
					}
				}
				for (int i = 0; i < apdat_.armourData_.Length; i++)
				{
					if (apdat_.armourData_[i].state_ != 0)
					{
						arys[apdat_.armourData_[i].type_ == 2 ? 1 : 2].AddElement(apdat_.armourData_[i]);
					}
				}
				for (int i = 0; i < apdat_.accessoryData_.Length; i++)
				{
					if (apdat_.accessoryData_[i].state_ != 0)
					{
						arys[3].AddElement(apdat_.accessoryData_[i]);
					}
				}
			}
			else if (type_ == TYPE_DEVELMP_RecipeSelect)
			{
				ary1 = new Vector();
				for (int i = 0; i < apdat_.magicPotRecipe_.Length; i++)
				{
					ary1.AddElement(apdat_.magicPotRecipe_[i]);
				}
			}
			// 作った一覧が空なら開かない
			if (ary1 != before && ary1.Size() == 0 && type_ != TYPE_DEVELMP_ITEMSELECT)
			{
				return Pop();
			}
			return true;
		}

		public bool IsMenu()
		{
			return MenuIndex() != -1;
		}

		private int MenuIndex()
		{
			for (int i = 0; i < MENU_TYPES.Length; i++)
			{
				if (MENU_TYPES[i] == type_)
				{
					return i;
				}
			}
			return -1;
		}

		// 行のタップ (0x20000|行): その行を選ぶ (続けて決定が押される)
		public override void Select(int row)
		{
			select_ = row;
		}

		// メニューの1フレーム: 上下で選び、決定 (または行のタップ) で {項目番号, 行} を返す; 戻るで閉じる
		public int[] FrameMenu()
		{
			int[] ids = MENU_IDS[MenuIndex()];
			int n = ids.Length;
			if (n > 0)
			{
				if (canvas_.CheckKeyRepeat(CM.KEY_UP))
				{
					select_ = (select_ - 1 + n) % n;
				}
				if (canvas_.CheckKeyRepeat(CM.KEY_DOWN))
				{
					select_ = (select_ + 1) % n;
				}
				if (canvas_.CheckKeyPulse(CM.KEY_OK) && select_ < n)	// 下の窓の行のタップは取らない
				{
					return new int[] { ids[select_], select_ };
				}
			}
			if (apdat_.IsPushSoftLabel(2))
			{
				Pop();
			}
			return null;
		}

		// 会話 (type 0) を talks_[nextIndex_] から始める
		public void SetTalk()
		{
			string talk = AppData.talks_[nextIndex_];
			if (talkArg_ != null)
			{
				talk = StringUtil.Replace(talk, talkArg_);
			}
			string[] parts = StringUtil.Split(talk, "\t");
			nextIndex_ = JInteger.ParseInt(parts[1]);
			textAry_ = new string[parts.Length - 2];
			JSystem.Arraycopy(parts, 2, textAry_, 0, parts.Length - 2);
			textIdx_ = 0;
			textLay_.SetText(textAry_[textIdx_]);
		}

		// 中央 (x 120) の下の文; 選択中でカーソルつき
		public void Draw_btmMsg(Graphics g, string str, int dy)
		{
			Draw_btmMsg(g, str, 120, dy, true, true);
		}

		public void Draw_btmMsg(Graphics g, string str, int dy, bool flgSelect, bool flgCursor)
		{
			Draw_btmMsg(g, str, 120, dy, flgSelect, flgCursor);
		}

		public static void Draw_spChara(Graphics g, int dx, int dy, int spCharaId, int sp_seb)
		{
			Draw_spChara(g, dx, dy, spCharaId, sp_seb, 0, 0);
		}

		// 描画: _draw -> _draw1_1 -> _draw1_2 -> _draw2_1 -> _draw2_2 -> _draw2_3 -> _draw2_4 (各部分は自分の画面以外を次へ渡す)
		private void _draw(Graphics g)
		{
			if (!Init())
			{
				return;
			}
			if (type_ == 0)
			{
				// 会話ウインドウ (画面の下): 冒険者が話すときは顔と名前; タップで次へ
				apdat_.DrawWindow3(g, 9, 136, 222, 80);
				int y = 146;
				if (humanCharaType_ == 1)
				{
					CharacterData cd = apdat_.characterData_[humanCharaIndex_];
					Draw_charaBackRect(g, 18, 142, 16, 16);
					Draw_charaClip2(g, 18, 143, cd.GetJob().GetImgId(cd), 2, 15, 14);
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString(LT(cd.GetName()), 40, 144);
					y = 164;
				}
				Vector lines = SplitText(g, textLay_.GetText(), 200);
				g.SetColor(SC_WINDOW_BLACK);
				for (int i = 0; i < lines.Size(); i++)
				{
					g.DrawString2((string)lines.ElementAt(i), 20, y + i * 16);
				}
				if (textLay_.IsEnd())
				{
					Draw_btmCursor(g);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == 1 || type_ == 2 || type_ == 19)
			{
				// ダイアログ (画面の中央): 文と横に並んだボタン (行 0x20000|ボタン)
				Vector lines = SplitText(g, text_, 184);
				int h = lines.Size() * 16 + 48;
				int top = 132 - h / 2;
				apdat_.DrawWindow3(g, 20, top, 200, h);
				g.SetColor(SC_WINDOW_BLACK);
				for (int i = 0; i < lines.Size(); i++)
				{
					g.DrawString2((string)lines.ElementAt(i), 120, top + 10 + i * 16, 2);
				}
				int n = selectButtons_.Length;
				for (int i = 0; i < n; i++)
				{
					Draw_btmMsg_touch(g, selectButtons_[i], 120 + (2 * i - n + 1) * 40, top + h - 26, i == select_, i == select_, i);
				}
			}
			else if (IsMenu())
			{
				Draw_menu(g);
			}
			else if (type_ >= 12 && type_ <= 16)
			{
				Draw_system(g);
			}
			else if (type_ == 11)
			{
				_drawTown(g);
			}
			else if (type_ == 17 || type_ == 22)
			{
				_drawQuest(g);
			}
			else if (type_ == 21)
			{
				_drawBuild(g);
			}
			else
			{
				_draw1_1(g);
			}
		}

		// メニュー: 窓 (原点 x_, y_) に項目を1行28ずつ、選んでいる行に色; 行のタッチは 0x20000|行
		private void Draw_menu(Graphics g)
		{
			int[] ids = MENU_IDS[MenuIndex()];
			int w = type_ == 3 ? 68 : 88;
			int h = ids.Length * 28 + 8;
			int top = System.Math.Min(26, 236 - h - y_);
			apdat_.DrawWindow3(g, 2, top, w, h);
			for (int i = 0; i < ids.Length; i++)
			{
				int y = top + 4 + i * 28;
				if (i == select_)
				{
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(6, y, w - 8, 28);
				}
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(MENU_NAMES[ids[i]], 2 + w / 2, y + 7, 2);
				GameView.AddTouch(g, 11, 2, y, w, 28, (int)GapTag.Tactile | i);
			}
		}

		// システム: 12 設定, 13 操作説明, 14 セーブ, 15 みんなの冒険通信, 16 しばらく出る知らせ
		private void Draw_system(Graphics g)
		{
			if (type_ == 12)
			{
				DrawConfig_jp(g);
				return;
			}
			if (type_ == 14 || type_ == 16)
			{
				string msg = type_ == 16 ? text_ : saveState_ < 2 ? "セーブしています…" : text_;
				Vector lines = SplitText(g, msg, 184);
				int h = lines.Size() * 16 + 24;
				apdat_.DrawWindow3(g, 20, 120 - h / 2, 200, h);
				g.SetColor(SC_WINDOW_BLACK);
				for (int i = 0; i < lines.Size(); i++)
				{
					g.DrawString2((string)lines.ElementAt(i), 120, 132 - h / 2 + i * 16, 2);
				}
				if (type_ == 14 && saveState_ == 2)
				{
					Draw_btmCursor(g);
					GameView.AddTouch(2, TouchOption.Create(2));
				}
				return;
			}
			// 13, 15: ページをめくる (左右の矢印)
			int pages = type_ == 13 ? apdat_.manualTexts_.Length + 1 : pagesNum_;
			apdat_.DrawWindow(g, 220, 180, 0, type_ == 13 ? "操作説明" : "みんなの冒険通信");
			Draw_titleBarArrow(g, 220, 180);
			string text = type_ == 15 ? text_ : page_ < apdat_.manualTexts_.Length ? apdat_.manualTexts_[page_] : "おわり";
			Vector rows = SplitText(g, text, 188);
			g.SetColor(SC_WINDOW_BLACK);
			for (int i = 0; i < rows.Size(); i++)
			{
				g.DrawString2((string)rows.ElementAt(i), 26, 64 + i * 18);
			}
			g.DrawString((page_ + 1) + "/" + pages, 120, 190, 2);
			if (type_ == 15)
			{
				GameView.AddTouch(2, TouchOption.Create(2));
			}
		}

		// 文を行に分ける: <br> と、幅 w に入りきらないところで
		private static Vector SplitText(Graphics g, string text, int w)
		{
			Vector lines = new Vector();
			Font f = g.GetFont(null);
			string[] parts = StringUtil.Split(text, "<br>");
			for (int i = 0; i < parts.Length; i++)
			{
				string s = parts[i];
				for (int k = 1; k < s.Length; k++)
				{
					if (f.StringWidth(s.Substring(0, k + 1)) > w)
					{
						if (k > 1 && "、。！？!?」）…".IndexOf(s[k]) >= 0)
						{
							k--;	// 句読点で行を始めない
						}
						lines.AddElement(s.Substring(0, k));
						s = s.Substring(k);
						k = 0;
					}
				}
				lines.AddElement(s);
			}
			return lines;
		}

		// 33-59: クエスト (SubForm.Quest.cs)、街の情報 (.Info)、魔法のツボと万屋 (.Shop)、ランクアップと街イベント (.Town)、モンスター (.Monster)
		private void _draw1_2(Graphics g)
		{
			if (type_ == TYPE_QUEST_CONTINUE || type_ == TYPE_CAMERAMOVE_DUNGEON || type_ == TYPE_CAMERAMOVE_SELECTQUEST)
			{
				_drawQuest(g);
			}
			else if (type_ >= TYPE_INFO_TOWN && type_ <= 40)
			{
				_drawInfo(g);
			}
			else if ((type_ >= TYPE_DEVELMP_TOP && type_ <= TYPE_DEVELMP_CREATE) || type_ == TYPE_MANYAPPEAHUMAN)
			{
				_drawShop(g);
			}
			else if (type_ >= TYPE_AS_RANKUP_TOWN && type_ <= TYPE_AS_EVENT_AFTER)
			{
				_drawTown(g);
			}
			else if (type_ == TYPE_CAMERAMOVE_MA || type_ == TYPE_CAMERAMOVE_MAA)
			{
				_drawMonster(g);
			}
			else
			{
				_draw2_1(g);
			}
		}

		// 文を1フレームに2文字ずつ出す
		public class TextLay
		{
			public string text_ = string.Empty;
			public int len_;

			public void SetText(string text)
			{
				text_ = text;
				len_ = 0;
			}

			public void Frame()
			{
				if (len_ < text_.Length)
				{
					len_ += 2;
				}
			}

			public bool IsEnd()
			{
				return len_ >= text_.Length;
			}

			public void Flush()
			{
				len_ = text_.Length;
			}

			// 出ている分 (書きかけの <br> などは出さない)
			public string GetText()
			{
				string s = text_.Substring(0, System.Math.Min(len_, text_.Length));
				int tag = s.LastIndexOf('<');
				return tag > s.LastIndexOf('>') ? s.Substring(0, tag) : s;
			}
		}
	}
}
