using System;
using java.util;
using bririlin.unity.io;
using bririlin.unity.ui;
using bririlin.unity.util;
using java.io;
using java.lang;
using data;
using form;
using game;

namespace main
{
	// AppData の残り: 単一インスタンス、リソース、データ、イベント、ポップアップ、お金、セーブ
	public partial class AppData
	{
		private static AppData instance_;

		public static AppData GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new AppData();
				instance_.Init();
			}
			return instance_;
		}

		// 起動時の準備 (フォームが GetInstance() を呼ぶので instance_ を入れてから)
		private void Init()
		{
			canvas_ = Canvas.GetInstance();
			resCom_ = new ResourceManager(200);
			resCom2_ = new ResourceManager(4);
			resEffect_ = new ResourceManager(16);
			resEvent_ = new ResourceManager(20);
			resMonster_ = new ResourceManager(120);
			resWeapon_ = new ResourceManager(8);
			resMapChip_ = new ResourceManager(64);
			resSound_ = new ResourceManager(24);
			sysSave_ = new Property(defSysP_, defSysI_, defSysL_, defSysS_, defSysB_);
			sysSave_.Load(RecordStore.ReadRecord(0, 0));
			for (int i = 0; i < SubForm.CONFIG_VALUES.Length; i++)
			{
				MyFormBase.touchValues_[SubForm.CONFIG_VALUES[i]] = sysSave_.ints[SubForm.CONFIG_VALUES[i]];
				MyFormBase.touchValueSet_[SubForm.CONFIG_VALUES[i]] = true;
			}
			eventData_ = new int[EVENT_MAX];
			for (int i = 0; i < EVENT_MAX; i++)
			{
				eventData_[i] = -1;
			}
			for (int i = talks_.Length - 1; i >= 0; i--)
			{
				int id = Int32.Parse(talks_[i].Substring(0, talks_[i].IndexOf('\t')));
				if (id >= 0)
				{
					eventData_[id] = i;
				}
			}
			eventNum_ = new int[eventData_.Length];
			NewData();
			udat_ = UserData.GetInstance();
			udat_.Setting();	// 名前入力の画面も職業などの表を使う
			frmTitle_ = new TitleForm();
			frmGame_ = new GameForm();
		}

		// 各データを新規ゲームの状態にする
		private void NewData()
		{
			accessoryData_ = AccessoryData.CreateAll();
			armourData_ = ArmourData.CreateAll();
			asEventData_ = AsEventData.CreateAll();
			characterData_ = CharacterData.CreateAll();
			itemData_ = ItemData.CreateAll();
			jobData_ = JobData.CreateAll();
			magicPotRecipe_ = MagicPotRecipe.CreateAll();
			monsterData_ = MonsterData.CreateAll();
			popularBonus_ = PopularBonus.CreateAll();
			questData_ = QuestData.CreateAll();
			rankUpTerm_ = RankUpTerm.CreateAll();
			tenantData_ = TenantData.CreateAll();
			weaponData_ = WeaponData.CreateAll();
			mapchipData_ = MapchipData.CreateAll();
		}

		// フォーム、画面
		public GameForm frmGame_;
		public TitleForm frmTitle_;
		public Canvas canvas_;
		public string platform_ = "android";

		// ゲームの状態
		public UserData udat_;
		public Map map_;
		public Mapchip[][] mapchip_;
		public Camera camera;

		// リソース (絵と音は空の代用品)
		public ResourceManager resCom_, resCom2_, resEffect_, resEvent_, resMonster_, resWeapon_, resMapChip_, resSound_;

		// セーブ: save_ はゲーム (ints[1]年 [2]月 [3]週 [12]ﾘﾆｱﾌｨﾙﾀ, lngs[0]お金, strs[0]街の名前, bins[0..24], pros[0]イベント回数)
		// sysSave_ はシステム (ints[0..4]設定 [8]スロット [9]クリア済み, lngs[0..3]ハイスコア, strs[10]エラー記録)
		public Property save_, sysSave_;
		public int defSaveP_ = 1, defSaveI_ = 16, defSaveL_ = 4, defSaveS_ = 4, defSaveB_ = 25;
		public int defSysP_ = 0, defSysI_ = 16, defSysL_ = 4, defSysS_ = 12, defSysB_ = 0;
		public int currentSaveSlot_;
		public int saveLine_;

		// データ
		public CharacterData[] characterData_;
		public TenantData[] tenantData_;
		public ArmourData[] armourData_;
		public WeaponData[] weaponData_;
		public AccessoryData[] accessoryData_;
		public ItemData[] itemData_;
		public JobData[] jobData_;
		public MonsterData[] monsterData_;
		public QuestData[] questData_;
		public AsEventData[] asEventData_;
		public MagicPotRecipe[] magicPotRecipe_;
		public PopularBonus[] popularBonus_;
		public RankUpTerm[] rankUpTerm_;
		public MapchipData[] mapchipData_;

		// 場のオブジェクト
		public Vector humans_ = new Vector();
		public Vector monsters_ = new Vector();
		public Vector quests_ = new Vector();
		public Vector monsterAppearAreas_ = new Vector();
		public Vector itemObjs_ = new Vector();
		public Vector missibleObjs_ = new Vector();
		public Vector delayEvents_ = new Vector();
		public Vector effect_ = new Vector();
		public Vector effectMagicAddList_ = new Vector();
		public Vector popupMessages_ = new Vector();
		// Zソート描画待ち: object[]{int[]{type,z,a,b,c,x,y,flag,d}, obj} をz順に
		public Vector gameObjects_ = new Vector();

		public int[] tmpInt4_ = new int[4];
		public int[] ef_cpos = new int[2];
		private int popupKey_;

		public const int EVA_MAX = 1000;
		// ひと月の秒数
		public const int DAY_SECOND1 = 60;
		public const long MONEY_MAX = 999999999L;
		public const string SITE_URL = GameDefines.URL_SITE;

		// ソフトキーの文字 (IsPushSoftLabel の番号)
		public static string[] softLabels_ = { "選択", "決定", "戻る", "セーブ", "メニュー", "サイト", "出発", "情報", "追跡", "完了", "中止", "転職", "開始" };

		// BGM: 0タイトル 1街 2クエスト 3勲章授与式
		public static int[] BGM = { 0, 1, 2, 3 };
		public static int[] SHOP_SE = { 9, 10 };
		public int shopSeIndex;

		// エフェクトの表 (TIME はコマの切替フレーム、DIS_Y は高さ)
		public static int[] EFF_DAMAGE_DIS_Y = { 8, 24, 20 };
		public static int[] EFF_DAMAGE2_DIS_Y = { 8, 24 };
		public static int[] EFF_DAMAGE2_TIME = { 6, 18 };
		public static int[] EFF_GETMONEY_DIS_Y = { -20, -36 };
		public static int[] EFF_GETMONEY_TIME = { 8, 24 };
		public static int[] EFF_GETMONEYMONSTER_DIS_Y = { -20, -30 };
		public static int[] EFF_COIN_DIS_Y = { -24 };
		public static int[] EFF_COIN_TIME = { 16, 28 };
		public static int[] EFF_MAGICSTART_TIME = { 3, 6, 9, 12 };
		public static int[] EFF_MAGICSTART_SEBF = { 0, 1, 2, -1 };
		public static int[] EFF_EXPLOSION_TIME = { 2, 4, 6, 8, 10 };
		public static int[] EFF_RECOVER1_TIME = { 2, 4, 6, 8, 10, 12 };
		public static int[][] EFF_RECOVER1_POS = { new int[] { 0, 0 }, new int[] { 0, -2 }, new int[] { 0, -4 }, new int[] { 0, -6 }, new int[] { 0, -8 }, new int[] { 0, -10 } };
		public static int[] EFF_RECOVER2_TIME = { 3, 6, 9, 12, 15 };
		public static int[] EFF_RECOVER2_SEBF = { 0, 1, 2, 1, 0 };
		public static int[][] EFF_RECOVER2_POS = { new int[] { 0, 0 }, new int[] { 0, -4 }, new int[] { 0, -8 } };
		public static int[] EFF_SATSMOKE_TIME = { 2, 4, 6, 8, 10 };
		public static int[] EFF_SATSMOKE_SEBF = { 0, 1, 2, 3, -1 };
		public static int[] EFF_SATSMOKEDEST_TIME = { 3, 6, 9, 12 };
		public static int[] EFF_DROPITEM_TIME = { 2, 4, 6, 8, 10, 12 };
		public static int[] EFF_TENANT_OPEN_TIME = { 3, 6, 9, 12 };
		public static int[] EFF_TOWNPP_DIS_Y = { 8, 24, 24 };
		public static int[] EFF_TOWNPP_TIME = { 12, 24 };
		// 魔法エフェクト: 段ごとに {x, y, コマ, 次の段へ移動するか, フレーム数}; 4火 5氷 6雷 (0-3 は無色)
		static int[][] EF_MAGIC_NONE = { new int[] { 0, -8, 0, 1, 3 }, new int[] { 0, -16, 1, 0, 3 } };
		public static int[][][] EF_MAGIC_DATA = {
			EF_MAGIC_NONE, EF_MAGIC_NONE, EF_MAGIC_NONE, EF_MAGIC_NONE,
			new int[][] { new int[] { 0, 0, 0, 0, 3 }, new int[] { 0, -6, 1, 1, 3 }, new int[] { 0, -16, 2, 0, 4 } },
			new int[][] { new int[] { 0, -24, 0, 1, 4 }, new int[] { 0, 0, 1, 0, 3 }, new int[] { 0, 0, 2, 0, 3 } },
			new int[][] { new int[] { 0, -30, 0, 0, 2 }, new int[] { 0, 0, 1, 0, 2 }, new int[] { 0, 0, 2, 0, 4 } },
		};
		// 魔法エフェクトの {絵, Seb} (resEffect_)
		public static int[][] EF_MAGIC_RESLIST = { new int[] { 10, 10 }, new int[] { 10, 10 }, new int[] { 10, 10 }, new int[] { 10, 10 }, new int[] { 11, 11 }, new int[] { 12, 12 }, new int[] { 13, 13 } };

		public static int Clamp(int value, int min, int max)
		{
			return value < min ? min : (value > max ? max : value);
		}

		public static int ClampMax(int value, int max)
		{
			return value > max ? max : value;
		}

		public static int ClampMin(int value, int min)
		{
			return value < min ? min : value;
		}

		// ---- イベント ----
		// 会話: "イベント番号\t次の会話(-1:終わり)\tページ\tページ..."; <0> <1> は引数 (SubForm type 0 が続きを talks_ から読む)
		public const int EVENT_MAX = 220;
		public int[] eventData_;	// イベント番号 -> talks_ の行 (-1: 共通の行0)
		public int[] eventNum_;	// イベントを見た回数 (save_.pros[0].ints)

		public static string[] talks_ = {
			"-1\t-1\t……。",
			"8\t-1\t冒険者が<0>人集まりました！",
			"9\t-1\t冒険者が<0>人集まりました！\t参加者リストで顔ぶれを確かめて<br>クエストに出発しましょう。",
			"11\t-1\tお金が足りません。",
			"12\t-1\t街ポイントが足りません。",
			"13\t-1\t売り切れです。",
			"14\t-1\t売れる物を持っていません。",
			"15\t-1\t持っていません。",
			"16\t-1\t入居できる冒険者がいません。",
			"19\t-1\t魔法のツボがいっぱいです。",
			"20\t-1\tもう<0>です。",
			"22\t-1\t勲章授与式を終わります。",
			"23\t-1\t勲章が<0>個あります。<br>がんばった冒険者に授与しましょう。",
			"24\t-1\tありがとうございます！<br>大切にします！",
			"25\t-1\tわあ、うれしい！<br>もっとがんばります！",
			"27\t-1\t勲章が<0>個必要です。",
			"37\t-1\t街のランクを上げます！",
			"38\t-1\tランクアップの条件が<br>まだそろっていません。",
			"39\t-1\tあと少しで<br>ランクアップできます！",
			"41\t-1\t魔法のツボが大きくなりました！",
			"42\t-1\t<0>がランク<1>の街になりました！",
			"43\t-1\t<0>がランク<1>の街になりました！",
			"44\t-1\t<0>がランク<1>の街になりました！",
			"45\t-1\t<0>がランク<1>の街になりました！",
			"46\t-1\t魔法のツボで新しいレシピが<br>使えるようになりました！",
			"47\t-1\t街が最高ランクになりました！",
			"48\t-1\tこれ以上ランクは上がりません。",
			"49\t-1\t開催できる街イベントがありません。",
			"50\t-1\t今季はもう街イベントを<br>開催できません。",
			"53\t-1\t街のうわさを聞いて<br>新しい冒険者がやってきました！",
			"54\t-1\t街のうわさを聞いて<br>新しい冒険者がやってきました！",
			"55\t-1\t街のうわさを聞いて<br>新しい冒険者がやってきました！",
			"56\t-1\t街のうわさを聞いて<br>新しい冒険者がやってきました！",
			"57\t-1\t街のうわさを聞いて<br>新しい冒険者がやってきました！",
			"62\t-1\t<0>を実行中です。",
			"63\t-1\tこれ以上参加を依頼できません。",
			"64\t-1\tよろしくお願いします！<br>がんばります！",
			"73\t-1\t武器屋ができました！<br>冒険者が武器を買いに来ます。",
			"74\t-1\t防具屋ができました！<br>冒険者が防具を買いに来ます。",
			"75\t-1\t道具屋ができました！<br>冒険者が買い物に来ます。",
			"76\t-1\t宿屋ができました！<br>疲れた冒険者が休めます。",
			"80\t-1\tクエストを中止しました。",
			"82\t-1\t冒険者が街に住みはじめました！",
			"83\t-1\t街の住人が増えました！",
			"88\t-1\t建物が完成しました！<br>建物は冒険者が使うと<br>お金をかせぎます。",
			"89\t-1\t街に初めての冒険者が<br>やってきました！\t冒険者は街の施設を使って<br>お金を落としてくれます。\t施設を建てて<br>冒険者が集まる街にしましょう！",
			"91\t-1\t街の外にモンスターが現れました！<br>冒険者が退治してくれます。",
			"92\t-1\tダンジョンの探索が終わりました！",
			"97\t-1\t街の人気が上がるようになりました！",
			"99\t-1\t冒険者にアイテムを<br>プレゼントできます。",
			"100\t-1\t街ポイントを使って<br>街イベントを開けます。",
			"102\t-1\t魔法のツボに素材がたまってきました。",
			"103\t-1\t魔法のツボが素材でいっぱいです！",
			"104\t-1\tモンスターの巣の壁が壊れました！",
			"105\t-1\t魔法のツボに素材が入りました。<br>レシピを選ぶと道具が作れます。",
			"106\t-1\t<0>はもう持っています。",
			"107\t-1\t<0>ができました！",
			"110\t-1\t<0>を見つけました！<br>冒険者に装備させましょう。",
			"111\t-1\t冒険者を選ぶと<br>くわしい情報が見られます。",
			"112\t-1\t職業を変えると<br>新しい力が身につきます。",
			"114\t-1\t建てたい施設を選んで<br>場所を決めましょう。",
			"115\t-1\t道がつながっていない施設があります！",
			"117\t-1\t工房ができました！",
			"118\t-1\tマイホームができました！<br>冒険者が住んでくれます。",
			"119\t-1\t<0>をきわめました！",
			"126\t-1\tクエストクリア！<br>街の人気が上がります！",
			"128\t-1\tモンスターの群れを退治しました！",
			"131\t-1\t冒険者がたくさん倒れています…<br>装備を見直しましょう。",
			"137\t-1\t<0>さんは今、街にいません。",
			"145\t-1\t新しいクエストが届きました！",
			"146\t-1\t新しいクエストが届きました！",
			"147\t-1\t新しいクエストが届きました！",
			"148\t-1\t新しいクエストが届きました！",
			"149\t-1\t新しいクエストが届きました！",
			"150\t-1\t新しいクエストが届きました！",
			"151\t-1\tアイテムを拾いました！",
			"152\t-1\t<0>を倒しました！",
			"154\t-1\t施設をもっと増やしましょう。",
			"155\t-1\t街の人気を上げましょう。",
			"156\t-1\t街に来る冒険者を増やしましょう。",
			"157\t-1\tお金をためましょう。",
			"162\t-1\t街の人気が下がってしまいました…",
			"168\t-1\tモンスターばかりだった…",
			"169\t-1\tモンスターだらけのダンジョンだった…",
			"170\t-1\tお宝がいっぱいだった！",
			"171\t-1\tお宝ざくざくのダンジョンだった！",
			"201\t-1\tダンジョンから冒険者が戻りました！",
			"202\t-1\t<0>に<1>さんが住みはじめました！",
			"205\t-1\tはじめての討伐クエストを<br>クリアしました！",
			"206\t-1\t街のお祭りがはじまりました！",
			"208\t-1\t街のお祭りがはじまりました！",
			"210\t-1\t街のお祭りがはじまりました！",
			"211\t-1\t酒場ができました！<br>冒険者が集まります。",
			"212\t-1\t防具は冒険者に<br>プレゼントすることもできます。",
			"213\t-1\t大砲ができました！",
			"214\t-1\t闘技場ができました！",
			"215\t-1\t道具は魔法のツボの<br>素材にもなります。",
			"217\t-1\t巨大なモンスターを倒しました！",
			"218\t-1\t魔法を使える冒険者が<br>やってきました！\t魔法の力で<br>モンスターと戦ってくれます。",
			"219\t-1\tモンスターが脱皮をはじめた！",
		};

		// 操作説明 (SubForm type 13)
		public string[] manualTexts_ = {
			"街に施設を建てると、冒険者がやってきてお金を使います。",
			"街の外に現れるモンスターは冒険者が退治します。<br>クエストを出すとダンジョンに挑みます。",
			"街ポイントと人気を集めると、街のランクが上がります。",
		};

		public SubForm ExecEvent(int id)
		{
			return ExecEvent(id, null, null);
		}

		public SubForm ExecEvent(int id, string arg)
		{
			return ExecEvent(id, arg, null);
		}

		// 会話ウインドウを出す; arg は "\t" 区切りで <0> <1>.. に入る
		public SubForm ExecEvent(int id, string arg, string arg2)
		{
			eventNum_[id]++;
			int row = eventData_[id] >= 0 ? eventData_[id] : 0;
			string[] args = null;
			if (arg != null || arg2 != null)
			{
				args = (arg + (arg2 == null ? "" : "\t" + arg2)).Split('\t');
			}
			SubForm form = new SubForm(0);
			form.humanCharaIndex_ = -1;
			form.talkArg_ = args;
			form.nextIndex_ = row;
			form.SetTalk();
			Push(form);
			return form;
		}

		public bool CheckAlreadyEvent(int id)
		{
			return eventNum_[id] > 0;
		}

		// ---- ポップアップ: object[]{文字, int[]{id, フレーム, 表示延長, キー}} ----
		public const int POPUP_WAIT = 20;

		public void AddPopupMessage(int id)
		{
			AddPopupMessage(id, null, POPUP_WAIT);
		}

		public void AddPopupMessage(int id, string str)
		{
			AddPopupMessage(id, str, POPUP_WAIT);
		}

		public void AddPopupMessage(int id, string str, int wait)
		{
			popupMessages_.AddElement(new object[] { str, new int[] { id, 0, wait, popupKey_++ } });
		}

		// ソフトキー n (softLabels_[n]) が押されたか
		public bool IsPushSoftLabel(int n)
		{
			return Canvas.softPushed_ == n;
		}

		public bool IsPushSoftLabel(int n, int key)
		{
			return IsPushSoftLabel(n) || canvas_.CheckKeyPulse(key);
		}

		// 上に重なったメニューをすべて閉じる
		public bool RemoveAllMenuForms()
		{
			// 開いた画面の下に残ったメニューも閉じる
			FormManager fm = FormManager.GetInstance();
			for (int i = fm.forms_.Count - 1; i >= 0; i--)
			{
				if (fm.forms_[i] is SubForm && ((SubForm)fm.forms_[i]).IsMenu())
				{
					fm.forms_.RemoveAt(i);
				}
			}
			return true;
		}

		// start..end を div 等分した index 番目の {左, 右} (両端 margin 空ける)
		public int[] GetEvenlyDivisionArea(int start, int end, int div, int index, int margin)
		{
			int w = (end - start) / div;
			return new int[] { start + w * index + margin, start + w * (index + 1) - margin };
		}

		// ---- お金 (save_.lngs[0]; 足し引きは下の収支)
		public bool ChPayMoney(long value)
		{
			return save_.lngs[0] >= value;
		}

		// Zソート描画に登録する (z の小さい順)
		public void InsertGameObject(int type, object obj, int z, int a, int b, int c, int x, int y, bool flag, int d)
		{
			int i = gameObjects_.Size();
			while (i > 0 && ((int[])((object[])gameObjects_.ElementAt(i - 1))[0])[1] > z)
			{
				i--;
			}
			gameObjects_.InsertElementAt(new object[] { new int[] { type, z, a, b, c, x, y, flag ? 1 : 0, d }, obj }, i);
		}

		// ---- セーブ ----
		public void NewGame(int slot, string name)
		{
			currentSaveSlot_ = slot;
			save_ = new Property(defSaveP_, defSaveI_, defSaveL_, defSaveS_, defSaveB_);
			save_.strs[0] = name;
			save_.lngs[0] = 3000;	// 最初のお金
			save_.ints[1] = 0;	// 1年目
			save_.ints[2] = 0;	// 1月
			save_.ints[3] = 0;	// 1週
			eventNum_ = new int[eventData_.Length];
			delayEvents_ = new Vector();
			effect_ = new Vector();
			effectMagicAddList_ = new Vector();
			popupMessages_ = new Vector();
			gameObjects_ = new Vector();
			// 各データの行を新規ゲームの状態に (名前入力で決めた主人公の名前と性別は残る)
			udat_.NewGame();
			camera = new Camera();
			map_ = new Map();
			map_.NewGame();
			frmGame_ = new GameForm();
		}

		// LoadGame が読む順に書く (記録は 1+スロット); saveLine_ は書いていた段 (失敗の表示用)
		public void SaveGame()
		{
			saveLine_ = 0;
			save_.pros[0].ints = new int[eventNum_.Length];
			JSystem.Arraycopy(eventNum_, 0, save_.pros[0].ints, 0, eventNum_.Length);
			SaveList(0, delayEvents_, (os, o) => ((DelayEvent)o).Serialize(os));
			SaveBin(1, accessoryData_.Length, (os, i) => accessoryData_[i].Serialize(os));
			SaveBin(2, armourData_.Length, (os, i) => armourData_[i].Serialize(os));
			SaveBin(3, asEventData_.Length, (os, i) => asEventData_[i].Serialize(os));
			SaveBin(4, characterData_.Length, (os, i) => characterData_[i].Serialize(os));
			SaveBin(5, itemData_.Length, (os, i) => itemData_[i].Serialize(os));
			SaveBin(6, jobData_.Length, (os, i) => jobData_[i].Serialize(os));
			SaveBin(7, magicPotRecipe_.Length, (os, i) => magicPotRecipe_[i].Serialize(os));
			SaveBin(8, monsterData_.Length, (os, i) => monsterData_[i].Serialize(os));
			SaveBin(9, popularBonus_.Length, (os, i) => popularBonus_[i].Serialize(os));
			SaveBin(10, questData_.Length, (os, i) => questData_[i].Serialize(os));
			SaveBin(11, rankUpTerm_.Length, (os, i) => rankUpTerm_[i].Serialize(os));
			SaveBin(12, tenantData_.Length, (os, i) => tenantData_[i].Serialize(os));
			SaveBin(13, weaponData_.Length, (os, i) => weaponData_[i].Serialize(os));
			SaveBin(14, 1, (os, i) => camera.Serialize(os));
			SaveList(15, humans_, (os, o) => ((Character2)o).Serialize(os));
			SaveList(16, monsters_, (os, o) => ((Character2)o).Serialize(os));
			SaveList(17, itemObjs_, (os, o) => ((ItemObj)o).Serialize(os));
			SaveList(18, monsterAppearAreas_, (os, o) => ((MAA)o).Serialize(os));
			SaveList(19, missibleObjs_, (os, o) => ((MissibleObj)o).Serialize(os));
			SaveList(20, quests_, (os, o) => ((Quest)o).Serialize(os));
			SaveBin(21, 1, (os, i) => udat_.Serialize(os));
			// 施設の向き {施設データID, x, y, 反転}
			SaveList(22, udat_.tenantList_, (os, o) =>
			{
				Tenant t = (Tenant)o;
				StreamUtil.WriteShort(os, (short)t.tenantDataId_);
				StreamUtil.WriteShort(os, (short)t.baseAddress_[0]);
				StreamUtil.WriteShort(os, (short)t.baseAddress_[1]);
				StreamUtil.WriteShort(os, (short)t.inversion_);
			});
			SaveBin(23, 1, (os, i) => map_.Serialize(os));
			// 施設: 基準の x, y と施設の状態
			SaveList(24, udat_.tenantList_, (os, o) =>
			{
				Tenant t = (Tenant)o;
				StreamUtil.WriteShort(os, (short)t.baseAddress_[0]);
				StreamUtil.WriteShort(os, (short)t.baseAddress_[1]);
				t.Serialize(os);
			});
			saveLine_ = 25;
			RecordStore.WriteRecord(0, 1 + currentSaveSlot_, save_.Save());
		}

		// セーブの段 line (save_.bins) を書く: 行 0..rows-1 を write で
		void SaveBin(int line, int rows, Action<OutputStream, int> write)
		{
			saveLine_ = line;
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			for (int i = 0; i < rows; i++)
			{
				write(os, i);
			}
			save_.bins[line] = os.ToByteArray();
		}

		// 数を書いてから list の要素を1つずつ
		void SaveList(int line, Vector list, Action<OutputStream, object> write)
		{
			SaveBin(line, 1, (os, n) =>
			{
				StreamUtil.WriteInt(os, list.Size());
				for (int i = 0; i < list.Size(); i++)
				{
					write(os, list.ElementAt(i));
				}
			});
		}

		// システムデータはレコード0 (設定の値も ints[0..4] に)
		public void SaveSystem()
		{
			for (int i = 0; i < SubForm.CONFIG_VALUES.Length; i++)
			{
				sysSave_.ints[SubForm.CONFIG_VALUES[i]] = MyFormBase.touchValues_[SubForm.CONFIG_VALUES[i]];
			}
			RecordStore.WriteRecord(0, 0, sysSave_.Save());
		}

		// セーブの文をサーバーへ送る (mode 1: 下書き); 送れなければそのわけをダイアログで出す
		public void SendSaveData(string text, int mode)
		{
			if (Http.Post(GameDefines.URL_SITE + (mode == 1 ? "scratchpad" : "save"), text) == null)
			{
				FormManager.GetInstance().Push(MyFormBase.MakeDialog(GetHttpErrorText()));
			}
		}

		// ---- 冒険者のスクリプト (マイホーム) ----
		// 台本 (CharacterData.execsScript_ など) を行 startLine から実行する。1行は "命令\t値":
		// talk 冒険者が話す (<0> は名前、<1>.. は arg), money 街のお金が増える, flag 冒険者のフラグを立てる (負なら降ろす)
		// talk: 会話は showTalk のとき出す、speakerType は話す人の種類 (1 冒険者 charaId)
		public void ExecuteScript(string script, bool showTalk, string arg, int[] args, int startLine, int speakerType, int charaId)
		{
			CharacterData cd = characterData_[charaId];
			string[] lines = StringUtil.Split(script, "\n");
			for (int i = startLine; i < lines.Length; i++)
			{
				string[] cmd = StringUtil.Split(lines[i], "\t");
				if (cmd[0] == "talk" && showTalk)
				{
					SubForm talk = MyFormBase.MakeTalkForm(charaId, cmd[1], cd.GetName() + (arg == null ? "" : "\t" + arg));
					talk.humanCharaType_ = speakerType;
					Push(talk);
				}
				else if (cmd[0] == "money")
				{
					AddMoney(Int32.Parse(cmd[1]), 2);	// 冒険者から
				}
				else if (cmd[0] == "flag")
				{
					int flag = Int32.Parse(cmd[1]);
					cd.flag_ = flag > 0 ? BitUtil.On(cd.flag_, flag) : BitUtil.Off(cd.flag_, -flag);
				}
			}
		}

		// ---- 収支 ----
		// お金の出入りの種類 (AddMoney/SubMoney の kind): 0 施設の売上, 1 アイテムの売買, 2 冒険者 (プレゼント・マイホーム),
		// 3 建設, 4 その他 (クエストの費用、報酬、税金)
		public const int MONEY_KIND_NUM = 5;
		public static readonly string[] MONEY_KIND_NAME = { "施設", "アイテム", "冒険者", "建設", "その他" };

		// ---- お金 (save_.lngs[0]); udat_.records_[0 今年][月 * MONEY_KIND_NUM + kind]{収入, 支出} に記録 ----
		public void AddMoney(int value, int kind)
		{
			save_.lngs[0] = System.Math.Min(save_.lngs[0] + value, MONEY_MAX);
			GetMoneyRecord(save_.ints[2], kind)[0] += value;
		}

		public void SubMoney(int value, int kind)
		{
			save_.lngs[0] = System.Math.Max(save_.lngs[0] - value, 0);
			GetMoneyRecord(save_.ints[2], kind)[1] += value;
		}

		// 今年の month 月の kind の {収入, 支出}
		public int[] GetMoneyRecord(int month, int kind)
		{
			return udat_.records_[0][month * MONEY_KIND_NUM + kind];
		}
	}
}
