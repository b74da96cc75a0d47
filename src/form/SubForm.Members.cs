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
		public const int TYPE_DEVELMP_RECIPESELECT = 43;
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
		public const int DEF_WSIZE_H7 = 200;
		public const int DEF_WSIZE_H8 = 128;
		public const int MAINMENUBAR_ADD = 20;
		public const int TR_DIS = 150;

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
		// 画面 (type_) の Update が答えるソフトキー {左, 右, 左2} (AppData.softLabels_ の番号, -1: なし; 選択は決定と同じ); メニューと建設の窓は Init、冒険者の情報 (追跡なし) は Init2 が決める
		// ジョブ熟練 (70) のソフトキー2 は決定と同じなので戻るとは書かない
		private static readonly int[][] SOFT_KEYS = { new int[] { -1, 2, -1 }, new int[] { 7, 2, -1 }, new int[] { 6, 2, 7 }, new int[] { 12, 2, 7 }, new int[] { 7, 10, -1 }, new int[] { 8, 2, 11 }, new int[] { 0, 2, -1 }, new int[] { 0, -1, -1 } };
		private static readonly int[][] SOFT_KEY_TYPES = {
			new int[] { 1, 2, 11, 12, 13, 14, 15, 17, 19, 23, 28, 29, 30, 31, 32, 34, 35, 36, 37, 39, 40, 41, 42, 43, 44, 46, 47, 48, 49, 51, 52, 54, 61, 62, 65, 71, 72, 73, 74, 75, 80, 82, 83, 84, 92 },
			new int[] { 26, 27, 38, 64, 79, 85 }, new int[] { 22 }, new int[] { 25 }, new int[] { 87 }, new int[] { 60 }, new int[] { TYPE_NEWGAME }, new int[] { TYPE_CHARA_LVMAX },
		};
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
			SetSoftKeys();
			if (type_ >= TYPE_AS_RANKUP_TOWN)
			{
				return Init2();
			}
			Vector before = ary1;
			if (IsMenu())
			{
				SetSoftLabel(AppData.softLabels_[type_ == 3 ? 3 : type_ == 10 ? 5 : 0], AppData.softLabels_[2]);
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
			else if (type_ == TYPE_DEVELMP_RECIPESELECT)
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

		// この画面のソフトキーの文字 (SOFT_KEYS); プレゼントの道具のページ (4) は選択と戻る (Update がページを変えたときと同じ)
		private void SetSoftKeys()
		{
			for (int i = 0; i < SOFT_KEY_TYPES.Length; i++)
			{
				for (int j = 0; j < SOFT_KEY_TYPES[i].Length; j++)
				{
					if (SOFT_KEY_TYPES[i][j] == type_)
					{
						int[] k = type_ == TYPE_CHARA_PRESENT_ITEMSELECT && page_ == 4 ? new int[] { 0, 2, -1 } : SOFT_KEYS[i];
						SetSoftLabel(SoftKeyText(k[0]), SoftKeyText(k[1]), SoftKeyText(k[2]), null);
					}
				}
			}
		}

		private static string SoftKeyText(int n)
		{
			return n < 0 ? null : AppData.softLabels_[n];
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

		// 描画: _draw (0-22) -> _drawQuestParty (23-32) -> _drawInfoAndTown (33-59) -> _drawChara (60-62) -> _drawPresentAndEquip (63-73) -> _drawTenant (74-80) -> _drawShopAndEvents (81-100) (各部分は自分の画面以外を次へ渡す)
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
				_drawQuestParty(g);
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

		// 33-59: クエスト、街の情報、魔法のツボと万屋、ランクアップと街イベント、モンスター
		private void _drawInfoAndTown(Graphics g)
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
				_drawChara(g);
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

		// ---- 建設の窓 (21) ----
		// ページ: 0 お店, 1 住宅・飾り, 2 道と整備 (-1 撤去, -2 移動)
		public static readonly string[] BUILD_PAGE_NAME = { "お店", "住宅・飾り", "道・整備" };
		public static readonly string[] BUILD_SP_NAME = { "撤去", "移動" };
		public const int BUILD_MOVE_COST = 300;

		// 建てられる施設の一覧 (3ページ)
		private void InitBuildList()
		{
			buildList_ = new Vector[BUILD_PAGE_NAME.Length];
			for (int i = 0; i < buildList_.Length; i++)
			{
				buildList_[i] = new Vector();
			}
			for (int i = 0; i < apdat_.tenantData_.Length; i++)
			{
				TenantData td = apdat_.tenantData_[i];
				if (td.state_ != 2)
				{
					continue;
				}
				if (td.type_ == 3 || td.type_ == 8)
				{
					buildList_[0].AddElement(new JInteger(td.id_));
				}
				else if (td.type_ == 13 || td.type_ == 2)
				{
					buildList_[1].AddElement(new JInteger(td.id_));
				}
				else if (td.type_ == 6)
				{
					buildList_[2].AddElement(new JInteger(td.id_));
				}
			}
			buildList_[2].AddElement(new JInteger(-1));
			buildList_[2].AddElement(new JInteger(-2));
			UpdateSoftKeyBuildWindow(buildList_[0].Size() > 0 ? ((JInteger)buildList_[0].ElementAt(0)).IntValue() : -1);
		}

		// 名前と建築費: 撤去はただ、移動は BUILD_MOVE_COST
		private void _drawBuild(Graphics g)
		{
			apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT("建設 <0>/3", (long)(page_ + 1)));
			apdat_.DrawBox(g, 17, 74, 219, 184);
			Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);
			int y = 69;
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(BUILD_PAGE_NAME[page_], 30, y);
			g.DrawString("費用", 210, y, 4);
			y = 97;
			Vector list = buildList_[page_];
			int cost = 0;
			for (int i = scrollValue_; i < list.Size() && i < scrollValue_ + 5; i++)
			{
				int id = ((JInteger)list.ElementAt(i)).IntValue();
				int cy = y + (i - scrollValue_) * 19;
				if (i == select_)
				{
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(23, cy - 2, 191, 16);
					apdat_.resCom_.seb[21].Draw(g, 21, cy + 8, apdat_.resCom_.img, -1);
				}
				GameView.AddTouch(g, 11, 23, cy - 2, 191, 16, (int)GapTag.Tactile | i);
				string name;
				int c;
				if (id < 0)
				{
					name = BUILD_SP_NAME[-id - 1];
					c = id == -2 ? BUILD_MOVE_COST : 0;
				}
				else
				{
					TenantData td = apdat_.tenantData_[id];
					Draw_icon(g, 30, cy - 2, 9, td.icon_);
					name = td.name_ + (td.new_ ? " NEW" : "");
					c = td.GetBuildCost();
				}
				if (i == select_)
				{
					cost = c;
				}
				g.SetColor(c > apdat_.save_.lngs[0] ? SC_WINDOW_RED : SC_WINDOW_BLACK);
				g.DrawString(name, 50, cy);
				g.DrawString(YEN("G", c), 210, cy, 4);
			}
			apdat_.DrawVerticalScroll2(g, 221, 85, 4, DEF_WSIZE_W2, scrollValue_, list.Size() - 1, 5);
			// 所持金と、足りないときの知らせ
			y = 199;
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString("所持金", 30, y);
			g.DrawString(YEN("G", apdat_.save_.lngs[0]), 210, y, 4);
			if (select_ < list.Size() && cost > apdat_.save_.lngs[0])
			{
				g.SetColor(SC_WINDOW_RED);
				g.DrawString("お金が足りません", 120, y - 16, 2);
			}
		}

		// ---- 街の情報 (34-40) と冒険者の画面 (63-73) ----
		// 冒険者一覧 (35, 40) のページの見出し
		static readonly string[][] MEMBERLIST_HEAD = {
			new string[] { "職業", "Lv" }, new string[] { "がんばり", "満足" }, new string[] { "攻撃力", "防御力" }, new string[] { "勲章", "住居" },
		};
		// プレゼントの品の種類 (64 のページ)
		static readonly string[] PRESENT_TAB = { "武器", "鎧", "盾・帽子", "装飾品", "アイテム" };

		private void _drawInfo(Graphics g)
		{
			if (type_ == TYPE_INFO_TOWN)
			{
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "街の情報");
				apdat_.DrawBox(g, 17, 74, 219, 184);
				int people = 0;
				for (int i = 0; i < apdat_.characterData_.Length; i++)
				{
					if (apdat_.characterData_[i].state_ != 0)
					{
						people++;
					}
				}
				string[] names = { "街の名前", "街ランク", "人気", "冒険者", "施設", "所持金", "街ポイント" };
				string[] values = { apdat_.save_.strs[0], LT("ランク<0>", udat_.nowRank_), string.Empty + udat_.townPopularPoint_,
					LT("<0>人", people), LT("<0>軒", udat_.tenantList_.Size()), YEN("G", apdat_.save_.lngs[0]), LT("<0>pt", udat_.townPoint_) };
				for (int i = 0; i < names.Length; i++)
				{
					int y = 79 + i * 15;
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString(names[i], 30, y);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(values[i], 210, y, Graphics.RIGHT);
				}
				Draw_btmMsg_touch(g, "施設の一覧", 120, 195, true, true, 0);
			}
			else if (type_ == TYPE_INFO_TENANT)
			{
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "施設の一覧");
				apdat_.DrawBox(g, 17, 74, 219, 184);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("施設", 30, 69);
				g.DrawString("今年の収支", 210, 69, Graphics.RIGHT);
				for (int i = scrollValue_; i < ary1.Size() && i < scrollValue_ + 5; i++)
				{
					Tenant t = (Tenant)ary1.ElementAt(i);
					TenantData td = apdat_.tenantData_[t.tenantDataId_];
					int cy = Draw_infoRow(g, i, 97 + (i - scrollValue_) * 19, 16);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(td.name_, 30, cy);
					g.DrawString(LT("Lv<0>", td.lv_), 130, cy);
					g.DrawString(YEN("G", t.GetRecordIncome()), 210, cy, Graphics.RIGHT);
				}
				apdat_.DrawVerticalScroll2(g, 221, 85, 4, 111, scrollValue_, ary1.Size() - 1, 5);
				Draw_btmMsg(g, "選んだ施設へ移動します", 197, false, false);
			}
			else if (type_ == TYPE_INFO_MEMBERLIST || type_ == 40)
			{
				int pages = type_ == 40 ? 3 : 4;
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT(type_ == 40 ? "プレゼント <0>/<1>" : "冒険者 <0>/<1>", (page_ + 1) + "\t" + pages));
				apdat_.DrawBox(g, 17, 74, 219, 184);
				Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("名前", 30, 69);
				g.DrawString(MEMBERLIST_HEAD[page_][0], 160, 69, Graphics.RIGHT);
				g.DrawString(MEMBERLIST_HEAD[page_][1], 210, 69, Graphics.RIGHT);
				for (int i = scrollValue_; i < ary1.Size() && i < scrollValue_ + 5; i++)
				{
					CharacterData cd = (CharacterData)ary1.ElementAt(i);
					int cy = Draw_infoRow(g, i, 97 + (i - scrollValue_) * 19, 16);
					if (cd.new_)
					{
						g.DrawImage(apdat_.resCom_.img[147], 10, cy + 2);
					}
					Draw_charaBackRect(g, 29, cy - 2, 16, 16);
					Draw_charaClip(g, 29, cy - 1, cd.GetJob().GetImgId(cd), 1, 15, 14);
					string[] v = {
						cd.GetJob().name_, string.Empty + cd.GetLv(), string.Empty + cd.putUp_, string.Empty + cd.niconicoValue_,
						string.Empty + cd.equipParam_[1], string.Empty + cd.equipParam_[2], string.Empty + cd.medalNum_, cd.myHouse_[2] != 0 ? "あり" : "なし",
					};
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(cd.GetName(), 48, cy);
					g.DrawString(v[page_ * 2], 160, cy, Graphics.RIGHT);
					g.DrawString(v[page_ * 2 + 1], 210, cy, Graphics.RIGHT);
				}
				apdat_.DrawVerticalScroll2(g, 221, 85, 4, 111, scrollValue_, ary1.Size() - 1, 5);
				Draw_btmMsg(g, type_ == 40 ? "プレゼントする冒険者を選んでください" : "冒険者を選ぶと詳しい情報", 197, false, false);
			}
			else if (type_ == TYPE_INFO_INCOME)
			{
				// 今月 (page 0) / 今年 (page 1) の種類ごとの収入と支出
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT(page_ == 0 ? "今月の収支 <0>/2" : "今年の収支 <0>/2", page_ + 1));
				apdat_.DrawBox(g, 17, 74, 219, 184);
				Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("収入", 150, 69, Graphics.RIGHT);
				g.DrawString("支出", 210, 69, Graphics.RIGHT);
				int month = apdat_.save_.ints[2];
				int[] total = new int[2];
				for (int k = 0; k < AppData.MONEY_KIND_NUM; k++)
				{
					int[] sum = new int[2];
					for (int m = page_ == 0 ? month : 0; m <= month; m++)
					{
						sum[0] += apdat_.GetMoneyRecord(m, k)[0];
						sum[1] += apdat_.GetMoneyRecord(m, k)[1];
					}
					total[0] += sum[0];
					total[1] += sum[1];
					int y = 83 + k * 18;
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString(AppData.MONEY_KIND_NAME[k], 30, y);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(YEN("G", sum[0]), 150, y, Graphics.RIGHT);
					g.DrawString(YEN("G", sum[1]), 210, y, Graphics.RIGHT);
				}
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("合計", 30, 173);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(YEN("G", total[0]), 150, 173, Graphics.RIGHT);
				g.DrawString(YEN("G", total[1]), 210, 173, Graphics.RIGHT);
				g.DrawString("収支", 30, 197);
				g.SetColor(total[0] >= total[1] ? SC_WINDOW_BLUE : SC_WINDOW_RED);
				g.DrawString((total[0] >= total[1] ? "+" : "-") + YEN("G", System.Math.Abs(total[0] - total[1])), 210, 197, Graphics.RIGHT);
			}
			else if (type_ == TYPE_INFO_ITEM)
			{
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "アイテム");
				apdat_.DrawBox(g, 17, 74, 219, 184);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("名前", 30, 69);
				g.DrawString("所持", 210, 69, Graphics.RIGHT);
				for (int i = scrollValue_; i < ary1.Size() && i < scrollValue_ + 5; i++)
				{
					ItemData item = (ItemData)ary1.ElementAt(i);
					int cy = Draw_infoRow(g, i, 97 + (i - scrollValue_) * 19, 16);
					if (item.new_)
					{
						g.DrawImage(apdat_.resCom_.img[147], 10, cy + 2);
					}
					Draw_icon(g, 30, cy - 2, TYPE_ICON_ITEM, item.icon_);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(item.name_, 50, cy);
					g.DrawString(LT("<0>個", item.haveNum_), 210, cy, Graphics.RIGHT);
				}
				apdat_.DrawVerticalScroll2(g, 221, 85, 4, 111, scrollValue_, ary1.Size() - 1, 5);
				g.SetColor(SC_WINDOW_BLACK);
				ItemData.Draw_itemExplain(g, (ItemData)ary1.ElementAt(select_), 120, 197);
			}
			else if (type_ == TYPE_INFO_EQUIP)
			{
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT("装備品 <0>/4", page_ + 1));
				Draw_objList(g, arys[page_], CharacterData.EQUIP_NAME[page_]);
			}
		}

		// 一覧の行 i (y cy, 高さ h) の選択の地とカーソル、タッチ (0x20000|i); 文字の y を返す
		private int Draw_infoRow(Graphics g, int i, int cy, int h)
		{
			if (i == select_)
			{
				g.SetColor(SC_WINDOW_SELECT);
				g.FillRect(23, cy - 2, 191, h);
			}
			GameView.AddTouch(g, 11, 3, cy - 2, 231, h, (int)GapTag.Tactile | i);
			if (i == select_)
			{
				apdat_.resCom_.seb[21].Draw(g, 21, cy + 8, apdat_.resCom_.img);
			}
			return cy;
		}

		// 装備品・アイテムの一覧 (4行): アイコン、名前、所持数、価格 (持っていれば 在庫)。下に選んでいる品の能力
		private void Draw_objList(Graphics g, Vector list, string head)
		{
			apdat_.DrawBox(g, 17, 74, 219, 184);
			Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(head, 30, 69);
			g.DrawString("所持", 150, 69, Graphics.RIGHT);
			if (list.Size() == 0)
			{
				g.DrawString("持っていません", 120, 120, Graphics.CENTER);
				return;
			}
			if (!(list.ElementAt(0) is ItemData))
			{
				g.DrawString("価格", 210, 69, Graphics.RIGHT);
			}
			for (int i = scrollValue_; i < list.Size() && i < scrollValue_ + 4; i++)
			{
				object o = list.ElementAt(i);
				int[] info = ObjInfo(o);
				int cy = Draw_infoRow(g, i, 98 + (i - scrollValue_) * 24, 18);
				Draw_icon(g, 30, cy - 3, info[0], info[1]);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(ObjName(o), 50, cy);
				g.DrawString(LT("<0>個", info[2]), 150, cy, Graphics.RIGHT);
				if (info[0] != TYPE_ICON_ITEM)
				{
					g.DrawString(info[2] > 0 ? "在庫" : YEN("G", info[3]), 210, cy, Graphics.RIGHT);
				}
			}
			apdat_.DrawVerticalScroll2(g, 221, 85, 4, 111, scrollValue_, list.Size() - 1, 4);
			object sel = list.ElementAt(System.Math.Min(select_, list.Size() - 1));
			g.SetColor(SC_WINDOW_BLACK);
			if (sel is ItemData)
			{
				ItemData.Draw_itemExplain(g, (ItemData)sel, 120, 197);
			}
			else
			{
				g.DrawString(ParamText(ObjParam(sel)), 120, 197, Graphics.CENTER);
			}
		}

		// 装備品 (0 武器, 1-2 防具, 3 装飾品) の id 番
		private object GetEquip(int kind, int id)
		{
			if (kind == 0)
			{
				return apdat_.weaponData_[id];
			}
			return kind == 3 ? (object)apdat_.accessoryData_[id] : apdat_.armourData_[id];
		}

		private static string ObjName(object o)
		{
			if (o is WeaponData)
			{
				return ((WeaponData)o).name_;
			}
			if (o is ArmourData)
			{
				return ((ArmourData)o).name_;
			}
			if (o is AccessoryData)
			{
				return ((AccessoryData)o).name_;
			}
			return ((ItemData)o).name_;
		}

		// {Draw_icon の種類, アイコン, 所持数, 価格, ランク}
		private static int[] ObjInfo(object o)
		{
			if (o is WeaponData)
			{
				WeaponData w = (WeaponData)o;
				return new int[] { TYPE_ICON_WEAPON, w.icon_, w.haveNum_, w.price_, w.rankQuest_ };
			}
			if (o is ArmourData)
			{
				ArmourData a = (ArmourData)o;
				return new int[] { TYPE_ICON_ARMOUR, a.icon_, a.haveNum_, a.price_, a.rankQuest_ };
			}
			if (o is AccessoryData)
			{
				AccessoryData a = (AccessoryData)o;
				return new int[] { TYPE_ICON_ACCESSORY, a.icon_, a.haveNum_, a.price_, a.rankQuest_ };
			}
			ItemData item = (ItemData)o;
			return new int[] { TYPE_ICON_ITEM, item.icon_, item.haveNum_, item.price_, item.rankQuest_ };
		}

		// 能力 (CharacterData.EP_NAME 順); アイテムは null
		private static int[] ObjParam(object o)
		{
			if (o is WeaponData)
			{
				return ((WeaponData)o).eq_param_;
			}
			if (o is ArmourData)
			{
				return ((ArmourData)o).eq_param_;
			}
			return o is AccessoryData ? ((AccessoryData)o).eq_param_ : null;
		}

		// "攻撃力+10 魔力+2"
		private static string ParamText(int[] p)
		{
			string s = string.Empty;
			for (int i = 0; p != null && i < p.Length; i++)
			{
				if (p[i] != 0)
				{
					s += (s.Length > 0 ? " " : string.Empty) + CharacterData.EP_NAME[i] + (p[i] > 0 ? "+" : string.Empty) + p[i];
				}
			}
			return s;
		}

		// 63-73: 転職、プレゼント、がんばり、装備・アイテムの効果、ジョブ熟練、装備品情報
		private void _drawPresentAndEquip(Graphics g)
		{
			if (type_ == TYPE_CHARA_JOBCHANGE_ANIME)
			{
				// 転職: JOBCHANGE_ANIME[0] の半ばで新しい職業の姿になる
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "転職");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				bool changed = frame_ >= JOBCHANGE_ANIME[0] / 2;
				JobData job = changed ? jobData_ : charaData_.GetJob();
				UserData.SetDispPlayerData(changed ? 4 : 0, job.GetImgId(charaData_), 0, 2, frame_);
				UserData.DrawDispPlayer(g, 120, 120);
				if (frame_ >= JOBCHANGE_ANIME[0])
				{
					apdat_.Draw_fukidashi(g, UserData.MPOT_FUKIDASHI, 120, 77);
				}
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LT("<0>さんが", charaData_.GetName()), 120, 158, Graphics.CENTER);
				if (changed)
				{
					g.DrawString(LT("<0>になりました!", jobData_.name_), 120, 178, Graphics.CENTER);
				}
				if (frame_ >= JOBCHANGE_ANIME[JOBCHANGE_ANIME.Length - 1])
				{
					Draw_btmCursor(g);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_CHARA_PRESENT_ITEMSELECT)
			{
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT("<0>さんへ <1>/5", charaData_.GetName() + "\t" + (page_ + 1)));
				Draw_objList(g, arys[page_], PRESENT_TAB[page_]);
			}
			else if (type_ == TYPE_CHARA_PRESENT_ITEMSELECT_INFO)
			{
				// 確認: 品、能力、今の装備、代金
				object o = GetEquip(value1_, value2_);
				int[] info = ObjInfo(o);
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "プレゼント");
				apdat_.DrawBox(g, 15, 74, 224, 184);
				Draw_icon(g, 30, 80, info[0], info[1]);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(ObjName(o), 52, 82);
				g.DrawString(ParamText(ObjParam(o)), 30, 104);
				int slot = value1_;
				if (value1_ == 1 || value1_ == 2)
				{
					slot = ((ArmourData)o).type_ == 2 ? 1 : 2;
				}
				int now = charaData_.equipDataId_[slot];
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("今の装備", 30, 126);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(now == -1 ? "装備なし" : ObjName(GetEquip(value1_, now)), 210, 126, Graphics.RIGHT);
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("代金", 30, 148);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(info[2] > 0 ? "在庫から" : YEN("G", info[3]), 210, 148, Graphics.RIGHT);
				g.DrawString(LT("<0>さんにプレゼントしますか?", charaData_.GetName()), 120, 166, Graphics.CENTER);
				Draw_btmMsg_touch(g, "プレゼントする", 120, 195, true, true, 0);
			}
			else if (type_ == TYPE_CHARA_PRESENT_ANIME)
			{
				// 1ページ目: 品が飛んでいき、喜びの言葉; 2ページ目: 気持ちが上がる
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "プレゼント");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				UserData.SetDispPlayerData(page_ == 0 && frame_ < PRESENT_ANIME[0] ? 0 : 4, charaData_.GetJob().GetImgId(charaData_), 0, 2, frame_);
				UserData.DrawDispPlayer(g, 150, 120);
				object o = itemData_ != null ? (object)itemData_ : weaponData_ != null ? (object)weaponData_ : armourData_ != null ? (object)armourData_ : accessoryData_;
				int[] info = ObjInfo(o);
				if (page_ == 0)
				{
					if (frame_ < PRESENT_ANIME[0])
					{
						Draw_icon(g, GameUtil.RateConvert(frame_, 0, PRESENT_ANIME[0], 60, 142, true), 100, info[0], info[1]);
					}
					else
					{
						apdat_.Draw_fukidashi(g, presentMsg_, 150, 77);
					}
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LT("<0>さんに", charaData_.GetName()), 120, 154, Graphics.CENTER);
					g.DrawString(LT("<0>をプレゼントしました", ObjName(o)), 120, 172, Graphics.CENTER);
					if (itemData_ != null && itemData_.recoverValue_ > 0 && frame_ >= PRESENT_ANIME[0])
					{
						g.DrawString(LT("HPが<0>回復!", itemData_.recoverValue_), 120, 190, Graphics.CENTER);
					}
				}
				else
				{
					udat_.Draw_mentalUp(g, page_, frame_ - PRESENT_ANIME[1], charaData_);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_CHARA_PUTUP_BONUS || type_ == TYPE_CHARA_EQUIP_EFFECT)
			{
				// 能力の変化 (前 -> 後, 差) を1行ずつ
				int[][] p = CharacterData.charaEquipParam[type_ == TYPE_CHARA_PUTUP_BONUS ? 0 : 1];
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, type_ == TYPE_CHARA_PUTUP_BONUS ? "がんばり" : "装備");
				apdat_.DrawBox(g, 15, 74, 224, 184);
				g.SetColor(SC_WINDOW_BLACK);
				if (type_ == TYPE_CHARA_PUTUP_BONUS)
				{
					g.DrawString(LT("<0>さんのがんばりで", charaData_.GetName()), 120, 80, Graphics.CENTER);
					g.DrawString("能力が上がりました!", 120, 96, Graphics.CENTER);
				}
				else
				{
					g.DrawString(LT("<0>さんが", charaData_.GetName()), 120, 80, Graphics.CENTER);
					g.DrawString(LT("<0>を装備しました!", ObjName(GetEquip(value1_, value2_))), 120, 96, Graphics.CENTER);
				}
				for (int i = 0; i < p[0].Length; i++)
				{
					if (frame_ < CHARAPUTUP_ANIME_TIME[0] + i * 6)
					{
						break;
					}
					int y = 116 + i * 16;
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString(CharacterData.EP_NAME[i], 40, y);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(p[0][i] + " → " + p[1][i], 160, y, Graphics.RIGHT);
					if (p[2][i] != 0)
					{
						g.SetColor(p[2][i] > 0 ? SC_WINDOW_RED : SC_WINDOW_BLUE);
						g.DrawString((p[2][i] > 0 ? "+" : string.Empty) + p[2][i], 205, y, Graphics.RIGHT);
					}
				}
				if (frame_ >= CHARAPUTUP_ANIME_TIME[CHARAPUTUP_ANIME_TIME.Length - 2])
				{
					Draw_btmCursor(g);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_CHARA_ITEM_EFFECT)
			{
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "アイテムの効果");
				apdat_.DrawBox(g, 15, 74, 224, 184);
				Draw_icon(g, 112, 90, TYPE_ICON_ITEM, itemData_.icon_);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LT("<0>の効果で", itemData_.name_), 120, 120, Graphics.CENTER);
				if (frame_ >= CHARAITEM_ANIME_TIME[0])
				{
					g.DrawString(LT("<0>が<1>上がりました!", CharacterData.BP_NAME[itemData_.type3_] + "\t" + (1 + itemData_.rankQuest_)), 120, 140, Graphics.CENTER);
				}
				if (frame_ >= CHARAITEM_ANIME_TIME[CHARAITEM_ANIME_TIME.Length - 2])
				{
					Draw_btmCursor(g);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_CHARA_LVMAX)
			{
				// 0 熟練した, 1 熟練ボーナス, 2 転職するか
				JobData job = charaData_.GetJob();
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "ジョブ熟練");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				UserData.SetDispPlayerData(4, job.GetImgId(charaData_), 0, 2, frame_);
				UserData.DrawDispPlayer(g, 120, 120);
				g.SetColor(SC_WINDOW_BLACK);
				if (page_ == 0)
				{
					g.DrawString(LT("<0>さんが", charaData_.GetName()), 120, 154, Graphics.CENTER);
					g.DrawString(LT("<0>をきわめました!", job.name_), 120, 174, Graphics.CENTER);
				}
				else if (page_ == 1)
				{
					g.DrawString("熟練ボーナス", 120, 154, Graphics.CENTER);
					g.DrawString(job.masterBonusType_ < 10 ? LT("<0>+<1>", CharacterData.BP_NAME[job.masterBonusType_] + "\t" + job.masterBonusValue_)
						: LT("<0>が使えるようになりました", CharacterData.MAGIC_NAME[job.masterBonusType_ % 10]), 120, 174, Graphics.CENTER);
				}
				else
				{
					g.DrawString("転職しますか?", 120, 150, Graphics.CENTER);
					Draw_btmMsg_touch(g, "転職する", 80, 176, select_ == 0, select_ == 0, 0);
					Draw_btmMsg_touch(g, "しない", 160, 176, select_ == 1, select_ == 1, 1);
				}
				if (frame_ >= 40 && page_ != 2)
				{
					Draw_btmCursor(g);
					GameView.AddTouch(2, TouchOption.Create(2));
				}
			}
			else if (type_ == TYPE_EQUIP_INFO || type_ == TYPE_EQUIP_INFO_FROM_TENANT || type_ == TYPE_EQUIP_INFO_FROM_PRESENT)
			{
				// 装備品の詳しい情報 (左右で ary1 の {種類, 番号} を切り替え)
				int[] e = (int[])ary1.ElementAt(page_);
				object o = GetEquip(e[0], e[1]);
				int[] info = ObjInfo(o);
				int[] p = ObjParam(o);
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT("装備品情報 <0>/<1>", (page_ + 1) + "\t" + ary1.Size()));
				apdat_.DrawBox(g, 17, 74, 219, 184);
				Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);
				Draw_icon(g, 30, 80, info[0], info[1]);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(ObjName(o), 52, 82);
				g.DrawString(e[0] == 0 ? CharacterData.EQUIP_NAME[0] : ((e[0] == 3) ? CharacterData.EQUIP_NAME[3] : CharacterData.EQUIP_NAME[((ArmourData)o).type_ == 2 ? 1 : 2]), 210, 82, Graphics.RIGHT);
				for (int i = 0; i < p.Length; i++)
				{
					int y = 104 + i / 2 * 18;
					int x = 30 + i % 2 * 95;
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString(CharacterData.EP_NAME[i], x, y);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(string.Empty + p[i], x + 85, y, Graphics.RIGHT);
				}
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("所持", 30, 144);
				g.DrawString("価格", 125, 144);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LT("<0>個", info[2]), 115, 144, Graphics.RIGHT);
				g.DrawString(YEN("G", info[3]), 210, 144, Graphics.RIGHT);
				if (o is WeaponData)
				{
					WeaponData w = (WeaponData)o;
					string[] charge = { "斬る", "弓", "槍" };
					g.DrawString(LT("<0>  <1>回攻撃", charge[w.chargeType_] + "\t" + w.chargeNumMax_), 30, 162);
				}
				Draw_btmCursor(g);
			}
			else
			{
				_drawTenant(g);
			}
		}

		// ---- モンスターへのカメラ (55 出現したモンスターへ, 56 先頭のモンスター (大量発生) へ) ----
		int[] cameraCpos_ = new int[2];

		private void _drawMonster(Graphics g)
		{
			string s;
			if (type_ == TYPE_CAMERAMOVE_MA)
			{
				Camera.ConvertScreenToCamera(apdat_.frmGame_.cameraMoveGoalSpos, cameraCpos_);
				s = monsterData_ != null ? LT("<0>が現れました", monsterData_.name_) : "モンスター出現";
			}
			else
			{
				if (apdat_.monsters_.Size() == 0)
				{
					return;
				}
				Character2 c2 = (Character2)apdat_.monsters_.ElementAt(0);
				Camera.ConvertScreenToCamera(c2.screen_pos_, cameraCpos_);
				s = LT("<0>の群れ", c2.GetMonsterData().name_);
			}
			// 行き先の印と、上の札
			udat_.Draw_btmCursor(g, cameraCpos_[0], cameraCpos_[1] - 40, frame_);
			apdat_.DrawWindow3(g, 40, 30, 160, 20);
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(s, 120, 34, 2);
		}

		// ---- 魔法のツボ (41-47) と万屋おじさん (59) ----
		static readonly string[] MPOT_OBJNAME = { "アイテム", "武器", "防具", "装飾品", "施設" };
		static readonly int[] MPOT_COLX = { 116, 138, 166, 201 };	// レシピ2頁の列 (中央)

		private void _drawShop(Graphics g)
		{
			int x, y, cx, cy;
			if (type_ == TYPE_DEVELMP_TOP)
			{
				// ツボの中身; 左右で 素材を入れる / 道具を作る
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "魔法のツボ");
				apdat_.DrawBox(g, 17, 74, 219, 184);
				Draw_mpotState(g, 80);
				y = 158;
				Draw_btmMsg_touch(g, "素材を入れる", 70, y, select_ == 0, select_ == 0, 0);
				Draw_btmMsg_touch(g, "道具を作る", 170, y, select_ == 1, select_ == 1, 1);
				y = 198;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(select_ == 0 ? "道具をツボに入れて力をためます" : "ためた力でレシピの物を作ります", 120, y, 2);
			}
			else if (type_ == TYPE_DEVELMP_ITEMSELECT)
			{
				// 入れる道具の一覧 (5行)
				int cap = UserData.MPOTP_CAPACITY[udat_.mpotParam_[(int)UserData.MGP.capacity]];
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT("素材を入れる <0>/<1>", udat_.mpotParam_[(int)UserData.MGP.create] + "\t" + cap));
				apdat_.DrawBox(g, 17, 74, 219, 184);
				y = 69;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("名前", 30, y);
				g.DrawString("所持", 185, y);
				x = 30;
				y = 97;
				for (int i = scrollValue_; i < ary1.Size() && i < scrollValue_ + 5; i++)
				{
					ItemData item = (ItemData)ary1.ElementAt(i);
					cy = y + (i - scrollValue_) * 19;
					Draw_mpotRow(g, x, cy, i);
					Draw_icon(g, x, cy - 2, TYPE_ICON_ITEM, item.icon_);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(item.name_, x + 20, cy);
					g.DrawString(item.haveNum_, 210, cy, Graphics.RIGHT);
				}
				apdat_.DrawVerticalScroll2(g, 221, 85, 4, DEF_WSIZE_W2, scrollValue_, ary1.Size() - 1, 5);
				if (ary1.Size() > 0)
				{
					// 選んだ道具で上がる力
					int[] v = ((ItemData)ary1.ElementAt(select_)).mpotValue_;
					Draw_mpotValues(g, 199, v);
				}
			}
			else if (type_ == TYPE_DEVELMP_RECIPESELECT)
			{
				// レシピ一覧: 1頁 名前と要る知識, 2頁 要るツボの力
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT("レシピ <0>/2", page_ + 1));
				apdat_.DrawBox(g, 17, 74, 219, 184);
				Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);
				y = 69;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("名前", 30, y);
				if (page_ == 0)
				{
					g.DrawString("知識", 185, y);
				}
				else
				{
					for (int k = 0; k < 4; k++)
					{
						g.DrawString(UserData.MPOTP_ELEMENTNAME[k], MPOT_COLX[k], y, 2);
					}
				}
				x = 30;
				y = 97;
				for (int i = scrollValue_; i < ary1.Size() && i < scrollValue_ + 5; i++)
				{
					MagicPotRecipe recipe = (MagicPotRecipe)ary1.ElementAt(i);
					cy = y + (i - scrollValue_) * 19;
					Draw_mpotRow(g, x, cy, i);
					g.SetColor(SC_WINDOW_BLACK);
					if (recipe.state_ == 0)
					{
						g.DrawString("？？？", x + 20, cy);
					}
					else
					{
						Draw_recipeIcon(g, x, cy - 2, recipe);
						g.DrawString(recipe.name_, x + 20, cy);
					}
					if (page_ == 0)
					{
						g.DrawString(recipe.mpotKnowledge_, 210, cy, Graphics.RIGHT);
					}
					else
					{
						for (int k = 0; k < 4; k++)
						{
							g.SetColor(udat_.mpotParam_[(int)UserData.MGP.hp + k] < recipe.mpotParam_[k] ? SC_WINDOW_RED : SC_WINDOW_BLACK);
							g.DrawString(recipe.mpotParam_[k], MPOT_COLX[k], cy, 2);
						}
					}
				}
				apdat_.DrawVerticalScroll2(g, 221, 85, 4, DEF_WSIZE_W2, scrollValue_, ary1.Size() - 1, 5);
				MagicPotRecipe sel = (MagicPotRecipe)ary1.ElementAt(select_);
				g.SetColor(SC_WINDOW_BLACK);
				if (sel.state_ == 0)
				{
					g.DrawString(LT("知識が<0>になると覚えます", sel.mpotKnowledge_), 120, 199, 2);
				}
				else
				{
					g.DrawString(LT("<0>を作ります", MPOT_OBJNAME[sel.objType_]), 120, 199, 2);
				}
			}
			else if (type_ == TYPE_DEVELMP_ANIME1)
			{
				// 道具がツボに落ちて、ツボの力が上がる
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "魔法のツボ");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LT("<0>を入れました", itemData_.name_), 120, 70, 2);
				g.DrawImage(apdat_.resEvent_.img[17], 96, 100);	// ツボ
				if (frame_ < MPOT_ANIME_TIME1[1])
				{
					cy = GameUtil.RateConvert(frame_, MPOT_ANIME_TIME1[0], MPOT_ANIME_TIME1[1], 84, 100, true);
					Draw_icon(g, 112, cy, TYPE_ICON_ITEM, itemData_.icon_);
				}
				else if (frame_ < MPOT_ANIME_TIME1[2])
				{
					apdat_.DrawSeb(g, 120, 104, apdat_.resEffect_.seb[6], apdat_.resEffect_.img[6], (frame_ - MPOT_ANIME_TIME1[1]) % 12 / 4);
				}
				else if (UserData.MPOT_FUKIDASHI != null)
				{
					apdat_.Draw_fukidashi(g, UserData.MPOT_FUKIDASHI, 170, 96);
				}
				udat_.Draw_mpotThrow(g, frame_ - MPOT_ANIME_TIME1[2]);
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_DEVELMP_OPEN_PARAM)
			{
				// 時がたって素材がとけ、ツボの力と知識が上がる (行ごとに数える)
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "魔法のツボ");
				apdat_.DrawBox(g, 17, 74, 219, 184);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("ツボの中で素材がとけました！", 120, 80, 2);
				int f = frame_ - CHARAPUTUP_ANIME_TIME_OPEN[0];
				for (int i = 0; i < UserData.MPOTINDEX.Length; i++)
				{
					int idx = UserData.MPOTINDEX[i];
					cy = 104 + i * 15;
					int num = GameUtil.RateConvert_countAnime(f, i * 6, i * 6 + 12, UserData.mpParam[0][idx], UserData.mpParam[1][idx], true);
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString(idx < 4 ? UserData.MPOTP_ELEMENTNAME[idx] : "知識", 50, cy);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(num, 150, cy, Graphics.RIGHT);
					if (f >= i * 6 && UserData.mpParam[2][idx] != 0)
					{
						g.DrawString("+" + UserData.mpParam[2][idx], 160, cy);
					}
				}
				if (frame_ >= CHARAPUTUP_ANIME_TIME_OPEN[CHARAPUTUP_ANIME_TIME_OPEN.Length - 1])
				{
					Draw_btmCursor(g);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_DEVELMP_GETRECIPE || type_ == TYPE_DEVELMP_CREATE)
			{
				// 新しいレシピ / レシピの物を作る (要る力とツボの力)
				MagicPotRecipe recipe = magicPotRecipe_;
				bool create = type_ == TYPE_DEVELMP_CREATE;
				apdat_.DrawWindow(g, 200, DEF_WSIZE_H6, 0, create ? "魔法のツボ" : "新しいレシピ");
				apdat_.DrawBox(g, 27, 60, 213, 190);
				int ww = 20 + g.GetFont(null).StringWidth(recipe.name_);
				y = 68;
				Draw_recipeIcon(g, 120 - ww / 2, y, recipe);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(recipe.name_, 120 - ww / 2 + 20, y + 3);
				g.DrawString(create ? LT("(<0>) を作ります", MPOT_OBJNAME[recipe.objType_]) : "のレシピを覚えました！", 120, y + 24, 2);
				y = 118;
				g.DrawString("要る力", 120, y, Graphics.RIGHT);
				g.DrawString("ツボ", 180, y, Graphics.RIGHT);
				for (int k = 0; k < 4; k++)
				{
					cy = y + 14 + k * 14;
					int have = udat_.mpotParam_[(int)UserData.MGP.hp + k];
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString(UserData.MPOTP_ELEMENTNAME[k], 40, cy);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(recipe.mpotParam_[k], 120, cy, Graphics.RIGHT);
					g.SetColor(have < recipe.mpotParam_[k] ? SC_WINDOW_RED : SC_WINDOW_BLACK);
					g.DrawString(have, 180, cy, Graphics.RIGHT);
				}
				if (create && !udat_.ChPayMagicPotPoint(recipe))
				{
					g.SetColor(SC_WINDOW_RED);
					g.DrawString("ツボの力が足りません", 120, 196, 2);
				}
				else
				{
					Draw_btmMsg(g, create ? "作る" : "了解", 194, true, frame_ > 6);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_MANYAPPEAHUMAN)
			{
				// 万屋おじさんが歩いてきて、あいさつ
				CharacterData cd = (CharacterData)ary1.ElementAt(0);
				apdat_.DrawWindow(g, 200, DEF_WSIZE_H5, 0, "万屋おじさん");
				apdat_.DrawBox(g, 27, 95, 213, 170);
				cx = GameUtil.RateConvert(frame_, 0, MANYHUMAN_ANIME[0], 200, 120, true);
				cy = 140;
				UserData.SetDispPlayerData(frame_ < MANYHUMAN_ANIME[0] ? 8 : 0, cd.GetJob().GetImgId(cd), frame_ % 16 / 4, 1, frame_);
				UserData.DrawDispPlayer(g, cx, cy, -1, 0);
				if (frame_ >= MANYHUMAN_ANIME[0])
				{
					apdat_.Draw_fukidashi(g, "まいど！", 120, 104);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LT("<0>さんがやってきました！", LT(cd.GetName())), 120, 148, 2);
				}
				if (frame_ >= MANYHUMAN_ANIME[MANYHUMAN_ANIME.Length - 1])
				{
					Draw_btmCursor(g, 200, 166);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
		}

		// ツボの中身: 知識、素材の数、4つの力
		private void Draw_mpotState(Graphics g, int y)
		{
			int[] p = udat_.mpotParam_;
			g.SetColor(SC_WINDOW_BLUE);
			g.DrawString("知識", 40, y);
			g.DrawString("素材", 130, y);
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(p[(int)UserData.MGP.mat], 100, y, Graphics.RIGHT);
			g.DrawString(LT("<0>/<1>", p[(int)UserData.MGP.create] + "\t" + UserData.MPOTP_CAPACITY[p[(int)UserData.MGP.capacity]]), 200, y, Graphics.RIGHT);
			for (int k = 0; k < 4; k++)
			{
				int cx = 40 + k / 2 * 90;
				int cy = y + 24 + k % 2 * 20;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString(UserData.MPOTP_ELEMENTNAME[k], cx, cy);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(p[(int)UserData.MGP.hp + k], cx + 60, cy, Graphics.RIGHT);
			}
		}

		// 4つの力を1行に "体力+2 .."
		private void Draw_mpotValues(Graphics g, int y, int[] v)
		{
			string s = UserData.MPOTP_ELEMENTNAME[0] + "+" + v[0];
			for (int k = 1; k < 4; k++)
			{
				s += " " + UserData.MPOTP_ELEMENTNAME[k] + "+" + v[k];
			}
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(s, 120, y, 2);
		}

		// 一覧の行: 選んでいれば色とカーソル; タッチ 0x20000|行
		private void Draw_mpotRow(Graphics g, int cx, int cy, int i)
		{
			if (i == select_)
			{
				g.SetColor(SC_WINDOW_SELECT);
				g.FillRect(cx - 7, cy - 2, 191, 16);
				apdat_.resCom_.seb[21].Draw(g, cx - 9, cy + 8, apdat_.resCom_.img);
			}
			GameView.AddTouch(g, 11, cx - 7, cy - 2, 191, 16, (int)GapTag.Tactile | i, TouchOption.Create(16).Margin(29, 29, 0, 0));
		}

		// レシピで作る物のアイコン (施設は無し)
		private static void Draw_recipeIcon(Graphics g, int x, int y, MagicPotRecipe recipe)
		{
			AppData ap = AppData.GetInstance();
			int id = recipe.objDataId_;
			if (recipe.objType_ == 0)
			{
				Draw_icon(g, x, y, TYPE_ICON_ITEM, ap.itemData_[id].icon_);
			}
			else if (recipe.objType_ == 1)
			{
				Draw_icon(g, x, y, TYPE_ICON_WEAPON, ap.weaponData_[id].icon_);
			}
			else if (recipe.objType_ == 2)
			{
				Draw_icon(g, x, y, TYPE_ICON_ARMOUR, ap.armourData_[id].icon_);
			}
			else if (recipe.objType_ == 3)
			{
				Draw_icon(g, x, y, TYPE_ICON_ACCESSORY, ap.accessoryData_[id].icon_);
			}
		}

		// ---- 街のランクアップ (48-50)、街イベント (51-54)、イベントの知らせ (11) ----
		// イベントの知らせ (type 11) の {題, 文}: eventIds_ の番号ごと (0 はランクアップのファンファーレ、1 は街イベントのジングル)
		static readonly string[][] EVENT_NEWS = {
			new string[] { "街のランクアップ", "<0>が<br>ランク<1>の街になりました！" },
			new string[] { "街イベント", "新しい街イベントが<br>開催できるようになりました！" },
		};

		private void _drawTown(Graphics g)
		{
			if (type_ == 11) {
				string[] news = EVENT_NEWS[eventIds_[page_]];
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, news[0]);
				apdat_.DrawBox(g, 15, 139, 224, 202);
				g.DrawImage(apdat_.resEvent_.img[11], 30, 67);
				Draw_lines(g, LT(news[1], apdat_.save_.strs[0] + "\t" + udat_.nowRank_), 160);
				if (frame_ >= 40) {
					Draw_btmCursor(g);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_AS_RANKUP_TOWN || type_ == TYPE_AS_RANKUP_TOWN_AUTO) {
				// 条件: 0行目はランクアップ (AUTO は了解)、1-4行目は条件 (決定でヒント)
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "街のランクアップ");
				apdat_.DrawBox(g, 17, 74, 219, 184);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LT("街ランク <0> → <1>", udat_.nowRank_ + "\t" + (udat_.nowRank_ + 1)), 120, 69, 2);
				bool auto = type_ == TYPE_AS_RANKUP_TOWN_AUTO;
				Draw_btmMsg_touch(g, auto ? "了解" : "ランクアップする", 120, 91, select_ == 0, select_ == 0, 0);
				int[] terms = apdat_.rankUpTerm_[udat_.nowRank_].terms_;
				for (int i = 0; i < terms.Length; i++) {
					int cy = 114 + i * 19;
					if (select_ == i + 1) {
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(23, cy - 2, 191, 16);
					}
					if (!auto) {
						GameView.AddTouch(g, 11, 23, cy - 2, 191, 16, (int)GapTag.Tactile | (i + 1));
					}
					long[] v = RankUpTerm.GetTermValue(terms[i], udat_.nowRank_);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(RankUpTerm.TERM_NAMES[terms[i]], 30, cy);
					g.DrawString(AppData.CommaSeparate(v[0]) + "/" + AppData.CommaSeparate(v[1]), 186, cy, 4);
					g.SetColor(RankUpTerm.rankUpTerm_ch[i] ? SC_WINDOW_BLUE : SC_WINDOW_RED);
					g.DrawString(RankUpTerm.rankUpTerm_ch[i] ? "○" : "×", 206, cy, 2);
				}
				string next = Get_rankOpenNames(udat_.nowRank_ + 1);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(next.Length > 0 ? "次のランクで " + next : "条件をそろえてランクアップ", 120, 198, 2);
			}
			else if (type_ == TYPE_AS_RANKUP_TOWN_ANIME) {
				// 式典: 門が開く、松明・女神像、燭台を運ぶ; 終わりに新しく使えるもの
				udat_.Draw_townRankUp(g, frame_, frame2_, page_, ary1);
				string open = Get_rankOpenNames(udat_.nowRank_);
				if (page_ == 2 && open.Length > 0) {
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(open + " が使えます", 120, 70, 2);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_AS_EVENT_SELECT) {
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "街イベント");
				apdat_.DrawBox(g, 17, 74, 219, 184);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("イベント", 51, 69);
				g.DrawString("費用", 162, 69);
				for (int i = scrollValue_; i < ary1.Size() && i < scrollValue_ + 5; i++) {
					AsEventData ed = (AsEventData)ary1.ElementAt(i);
					int cy = 97 + (i - scrollValue_) * 19;
					if (i == select_) {
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(23, cy - 2, 191, 16);
					}
					GameView.AddTouch(g, 11, 3, cy - 2, 231, 16, (int)GapTag.Tactile | i);
					Draw_icon(g, 29, cy - 2, TYPE_ICON_MAP, ed.icon_);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(ed.name_, 48, cy);
					if (ed.new_) {
						g.SetColor(SC_WINDOW_RED);
						g.DrawString("NEW", 140, cy, 4);
					}
					g.SetColor(udat_.ChPayTownPoint(ed.price_) ? SC_WINDOW_BLACK : SC_WINDOW_RED);
					g.DrawString(AppData.CommaSeparate(ed.price_), 206, cy, 4);
				}
				apdat_.DrawVerticalScroll2(g, 221, 85, 4, DEF_WSIZE_W2, scrollValue_, ary1.Size() - 1, 5);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LT("街ポイント <0>  今季あと<1>回", AppData.CommaSeparate(udat_.townPoint_) + "\t" + udat_.asEventNumSeason_), 120, 198, 2);
			}
			else if (type_ == TYPE_AS_EVENT_INFO) {
				// 開催の確認: はい / いいえ (左右)
				AsEventData ed = asEventData_;
				bool exe = BitUtil.Check(ed.flag_, (int)AsEventData.CONTROL_FLAG.EXE_ENABLE);
				apdat_.DrawWindow(g, DEF_WSIZE_W5, DEF_WSIZE_H5, 0, "街イベント");
				apdat_.DrawBox(g, 42, 95, 197, 162);
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("「" + ed.name_ + "」", 120, 110, 2);
				Draw_lines(g, AsEventData.EF_EXPLAIN[ed.efType_], 128);
				g.DrawString(LT("費用 <0>街ポイント", AppData.CommaSeparate(ed.price_)), 120, 160, 2);
				g.DrawString(exe ? "実行しますか?" : "開催しますか?", 120, 92, 2);
				for (int i = 0; i < 2; i++) {
					Draw_btmMsg_touch(g, BUTTONSTR_HAI_IIE[i], 90 + i * 60, 176, i == select_, i == select_, i);
				}
			}
			else if (type_ == TYPE_AS_EVENT_ANIME) {
				AsEventData ed = asEventData_;
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "街イベント");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				g.DrawImage(apdat_.resEvent_.img[11], 30, 67);
				Draw_spChara(g, 120, 139, 2, frame_ < ASEVENT_ANIME_TIME[1] ? 0 : 1, 0, frame_);
				if (frame_ < ASEVENT_ANIME_TIME[1]) {
					apdat_.Draw_fukidashi(g, ed.name_ + "!", 124, 96);
				}
				if (frame_ >= ASEVENT_ANIME_TIME[0]) {
					bool exe = BitUtil.Check(ed.flag_, (int)AsEventData.CONTROL_FLAG.EXE_ENABLE);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("「" + ed.name_ + (exe ? "」を実行しました！" : "」を開催しました！"), 120, 158, 2);
					Draw_lines(g, AsEventData.EF_EXPLAIN[ed.efType_], 176);
				}
				if (frame_ >= ASEVENT_ANIME_TIME[ASEVENT_ANIME_TIME.Length - 1]) {
					Draw_btmCursor(g);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_AS_EVENT_AFTER) {
				// 成果: 冒険者のにこにこ度 (上がった分)、2人の感想
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, asEventData_.name_);
				apdat_.DrawBox(g, 17, 74, 219, 184);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("名前", 30, 69);
				g.DrawString("にこにこ", 196, 69, 2);
				for (int i = scrollValue_; i < ary1.Size() && i < scrollValue_ + 5; i++) {
					CharacterData cd = (CharacterData)ary1.ElementAt(i);
					int cy = 97 + (i - scrollValue_) * 19;
					if (i == select_) {
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(23, cy - 2, 191, 16);
					}
					Draw_charaBackRect(g, 29, cy - 2, 16, 16);
					Draw_charaClip(g, 29, cy - 1, cd.GetJob().GetImgId(cd), 1, 15, 14);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(cd.GetName(), 48, cy);
					g.DrawString(cd.niconicoValue_ + "(+" + asEventData_.efValue_ + ")", 210, cy, 4);
				}
				apdat_.DrawVerticalScroll2(g, 221, 85, 4, DEF_WSIZE_W2, scrollValue_, ary1.Size() - 1, 5);
				g.SetColor(SC_WINDOW_BLACK);
				if (frame_ % 80 < 40) {
					g.DrawString(apdat_.characterData_[value1_].GetName() + "「楽しかった！」", 120, 198, 2);
				} else {
					g.DrawString(apdat_.characterData_[value2_].GetName() + "「またやってね！」", 120, 198, 2);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
		}

		// 文を <br> で行に分けて中央に1行18ずつ
		void Draw_lines(Graphics g, string text, int y)
		{
			Vector lines = SplitText(g, text, 190);
			g.SetColor(SC_WINDOW_BLACK);
			for (int i = 0; i < lines.Size(); i++) {
				g.DrawString((string)lines.ElementAt(i), 120, y + i * 18, 2);
			}
		}

		// 街ランク rank で使えるようになる街イベントと売りに出る施設の名前 ("・" でつなぐ)
		string Get_rankOpenNames(int rank)
		{
			string s = string.Empty;
			for (int i = 0; i < apdat_.asEventData_.Length; i++) {
				if (apdat_.asEventData_[i].townRank_ == rank) {
					s += (s.Length > 0 ? "・" : string.Empty) + apdat_.asEventData_[i].name_;
				}
			}
			for (int i = 0; i < apdat_.tenantData_.Length; i++) {
				if (apdat_.tenantData_[i].sellTownRank_ == rank) {
					s += (s.Length > 0 ? "・" : string.Empty) + apdat_.tenantData_[i].name_;
				}
			}
			return s;
		}

		// ---- クエスト: 一覧 (22)、参加者集め (24)、続ける (33)、カメラ (57, 58)、ダンジョン情報、クリアポイント (17) ----
		const int CLEARPOINT_TIME = 30;	// クエストポイントのゲージが伸びきるフレーム

		// 募集に集まる冒険者 {キャラデータID, 登場までのフレーム (負), ふきだし (-1 なし)} (UserData.GetQuestCandidates)
		private void InitQuestGather()
		{
			ary1 = new Vector();
			ary2 = new Vector();
			dungen_listCnt = 0;
			dungen_nameCnt = 0;
			QuestData qd = quest_.GetQuestData();
			for (int i = 0; i < apdat_.characterData_.Length; i++)
			{
				apdat_.characterData_[i].flag_ = BitUtil.Off(apdat_.characterData_[i].flag_, 2);
			}
			// ふきだしは1人おきに、レベルとクエストのランクの差で
			Vector list = udat_.GetQuestCandidates();
			for (int i = 0; i < list.Size(); i++)
			{
				CharacterData cd = (CharacterData)list.ElementAt(i);
				int fuki = AppData.Clamp(cd.GetLv() - qd.appearRank_ * 2 + 1, 0, 5);
				if (qd.type_ == 0 && fuki <= 1)
				{
					fuki = 6;
				}
				ary1.AddElement(new int[] { cd.id_, -10 - i * 20, i % 2 == 0 ? fuki : -1 });
				cd.flag_ = BitUtil.On(cd.flag_, 2);
			}
		}

		private void _drawQuest(Graphics g)
		{
			if (type_ == 22)
			{
				Draw_questList(g);
			}
			else if (type_ == 17)
			{
				// クエストポイント: value1_ から value2_ へ伸びる
				apdat_.DrawWindow(g, 200, 100, 0, "クエストポイント");
				int v = GameUtil.RateConvert(frame_, 0, CLEARPOINT_TIME, value1_, value2_, true);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(v + " / " + UserData.QUEST_BOSS, 120, 112, 2);
				g.SetColor(Graphics.GetColorOfRGB(68, 100, 104));
				g.FillRect(40, 130, 160, 6);
				g.SetColor(Graphics.GetColorOfRGB(83, 255, 0));
				g.FillRect(40, 130, GameUtil.RateConvert(v, 0, UserData.QUEST_BOSS, 0, 160, true), 6);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(v >= UserData.QUEST_BOSS ? "ボス討伐クエストが出ます!" : LT("ボス討伐まであと<0>", UserData.QUEST_BOSS - v), 120, 146, 2);
				if (frame_ >= CLEARPOINT_TIME)
				{
					Draw_btmCursor(g, 212, 164);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_QUEST_CONTINUE)
			{
				// 期間が過ぎたクエストを value1_ の費用で続けるか
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "クエスト継続");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				QuestData qd = quest_ != null ? quest_.GetQuestData() : udat_.selectQuest_.GetQuestData();
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(qd.GetName(true), 120, 90, 2);
				g.DrawString("の期間が過ぎました", 120, 108, 2);
				int d = 187;
				if (page_ == 0)
				{
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("費用", 46, 164);
					g.DrawString(YEN("G", value1_), 194, 164, 4);
					Draw_btmMsg_touch(g, "続ける", 80, d, select_ == 0, select_ == 0, 0);
					Draw_btmMsg_touch(g, "やめる", 160, d, select_ == 1, select_ == 1, 1);
				}
				else
				{
					g.DrawString(result_ == 0 ? "クエストを続けます!" : "クエストをやめます", 120, 170, 2);
					GameView.AddTouch(2, TouchOption.Create(2));
				}
			}
			else
			{
				// カメラの移動中: 行き先の名前
				Quest q = type_ == TYPE_CAMERAMOVE_DUNGEON ? (apdat_.quests_.Size() > 0 ? (Quest)apdat_.quests_.ElementAt(0) : null) : udat_.selectQuest_;
				if (q != null)
				{
					string s = type_ == TYPE_CAMERAMOVE_DUNGEON && q.GetDungeon() != null ? q.GetDungeon().GetDungeonName() : q.GetQuestData().GetName();
					apdat_.DrawWindow3(g, 40, 30, 160, 20);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(s, 120, 34, 2);
				}
			}
		}

		// クエスト一覧 (22): 名前、お宝ランク、報酬 (街の人気); 下に選んでいるクエストの種類と費用
		private void Draw_questList(Graphics g)
		{
			apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT("クエスト一覧 <0>件", ary1.Size()));
			apdat_.DrawBox(g, 17, 74, 219, 184);
			int b = 69;
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString("名前", 30, b);
			g.DrawString("ランク", 160, b, 2);
			g.DrawString("報酬", 212, b, 4);
			for (int i = scrollValue_; i < ary1.Size() && i - scrollValue_ < 5; i++)
			{
				int d = 97 + (i - scrollValue_) * 19;
				Quest q = (Quest)ary1.ElementAt(i);
				QuestData qd = q.GetQuestData();
				if (i == select_)
				{
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(23, d - 2, 191, 16);
					apdat_.resCom_.seb[21].Draw(g, (float)21, (float)(d + 8), apdat_.resCom_.img, -1);
				}
				GameView.AddTouch(g, 11, 23, d - 2, 191, 16, (int)GapTag.Tactile | i);
				g.SetColor(q.new_ ? SC_WINDOW_RED : SC_WINDOW_BLACK);
				g.DrawString(qd.GetName(), 30, d);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("Lv" + q.treasureLv_, 160, d, 2);
				g.DrawString("人気+" + qd.upTownPopular_, 212, d, 4);
				if (i == select_)
				{
					q.new_ = false;
				}
			}
			apdat_.DrawVerticalScroll2(g, 221, 85, 4, 111, scrollValue_, ary1.Size() - 1, 5);
			if (select_ < ary1.Size())
			{
				QuestData qd = ((Quest)ary1.ElementAt(select_)).GetQuestData();
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString((qd.type_ == 0 ? "ダンジョン探索" : "モンスター討伐") + " 費用" + YEN("G", qd.cost_), 120, 200, 2);
			}
		}

		// クエスト情報 (29 は mode 1: タップで閉じる)
		public void Draw_dungeonInfo(Graphics g, Quest quest, int mode)
		{
			QuestData qd = quest.GetQuestData();
			apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "クエスト情報");
			apdat_.DrawBox(g, 17, 74, 219, 184);
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(qd.GetName(true), 120, 69, 2);
			Vector rows = new Vector();
			rows.AddElement(new string[] { "種類", qd.type_ == 0 ? "ダンジョン探索" : "モンスター討伐" });
			rows.AddElement(new string[] { "お宝ランク", "Lv" + quest.treasureLv_ });
			rows.AddElement(new string[] { "募集費用", YEN("G", qd.cost_) });
			rows.AddElement(new string[] { "街の人気", "+" + qd.upTownPopular_ });
			Tenant dungeon = quest.GetDungeon();
			if (dungeon != null)
			{
				int treasure = 0, monster = 0;
				for (int i = 0; i < dungeon.dungeonObjList_.Size(); i++)
				{
					int[] objt = (int[])dungeon.dungeonObjList_.ElementAt(i);
					if (objt[2] == 0 && objt[1] == 0)
					{
						treasure++;
					}
					else if (objt[2] == 0)
					{
						monster++;
					}
				}
				rows.AddElement(new string[] { dungeon.GetDungeonName(), LT("お宝<0>個 魔物<1>体", treasure + "\t" + monster) });
				if (udat_.selectQuest_ == quest)
				{
					rows.AddElement(new string[] { "探索率", dungeon.dungeonProgressEva_ + "%" });
				}
			}
			else
			{
				rows.AddElement(new string[] { "モンスター", qd.GetMonsterNum() + "体" });
			}
			for (int i = 0; i < rows.Size(); i++)
			{
				string[] row = (string[])rows.ElementAt(i);
				int d = 92 + i * 16;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString(row[0], 30, d);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(row[1], 210, d, 4);
			}
			if (mode == 1)
			{
				Draw_btmCursor(g, 212, 204);
				GameView.AddTouch(2, TouchOption.Create(2));
			}
		}

		// クエストポイント (17): ゲージが伸びきるまでは決定で飛ばし、そのあと決定で閉じる
		public void Update_clearPoint()
		{
			if (canvas_.CheckKeyPulse(CM.KEY_OK) || apdat_.IsPushSoftLabel(2))
			{
				if (frame_ < CLEARPOINT_TIME)
				{
					frame_ = CLEARPOINT_TIME;
				}
				else
				{
					Pop();
				}
			}
		}
	}
}
