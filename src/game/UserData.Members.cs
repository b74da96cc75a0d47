using System;
using java.lang;
using java.util;
using bririlin.common.cfg;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.m3d4.util3d;
using data;
using form;
using main;

namespace game
{
	// UserData の残り: 単一インスタンス、街の状態、表、小さな決まり
	public partial class UserData
	{
		static UserData instance_;
		public static AppData apdat_;

		public static UserData GetInstance()
		{
			if (instance_ == null) {
				instance_ = new UserData();
			}
			return instance_;
		}

		UserData()
		{
			instance_ = this;	// AppData の準備中に GetInstance() が呼ばれてもこれを返す
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			Init();
		}

		// 画像の番号 (resCom_)
		public enum EXTN { number, effect003, effect004 }
		// CharacterData.baseParam_ の番号
		public enum PA { level }
		// mpotParam_ の番号 (魔法の鍋): 知識, 入れた数, 鍋の力 hp..exp, 入れた材料の力 mat_to_hp..mat_to_exp, 作り始めた週, 鍋の大きさ, 前回使った数
		public enum MGP { mat, create, hp, sp, lv, exp, mat_to_hp, mat_to_sp, mat_to_lv, mat_to_exp, created_at, capacity, recreate }

		public const int HUMAN_MAX = 8;		// 街にいる冒険者 (ふだん)
		public const int HUMAN_MAX2 = 16;	// 街にいる冒険者 (まとめて来るとき)
		public const int MONSTER_MAX = 20;
		public const int EVA_MAX = 1000;
		public const int QUEST_BOSS = 500;	// このクエストポイントでボス討伐が出る
		const int QUESTRANK_MAX = 5;
		const int TOWNPOINT_MAX = 9999999;
		// 次の冒険者が来るまでのフレーム {最小, 最大}: まとめて来るとき, ふだん
		public static readonly int[] APPEAR_RATE2 = { 20, 60 };
		public static readonly int[] APPEAR_RATE3 = { 100, 300 };
		// お宝ダンジョンになる率 (%) [お宝なしで続いたダンジョンの数]
		public static readonly int[] QUESTDUNGEON_RARE_RATE = { 0, 5, 10, 20, 30, 50 };
		// お宝が装備品になる率 (%) {ふつう, 最後のレア枠}
		public static readonly int[] GETEQUIP_RATE = { 20, 30 };

		// 当たり判定 {x, z, 幅, 奥行き} (世界の座標): 0 キャラ, 1 武器, 2 目的地, 3-6 モンスター (大きさ0-3), 7 施設, 8 矢, 9 魔法
		public static readonly int[][] COLLISION_DATA = {
			new int[] { 0, 0, 24, 24 }, new int[] { 0, 0, 40, 40 }, new int[] { 0, 0, 20, 20 },
			new int[] { 0, 0, 24, 24 }, new int[] { 0, 0, 40, 40 }, new int[] { 0, 0, 60, 60 }, new int[] { 0, 0, 80, 80 },
			new int[] { 0, 0, 100, 100 }, new int[] { 0, 0, 10, 10 }, new int[] { 0, 0, 40, 40 },
		};
		public const int COLLISION_W_ARROW_H = 10;	// 当たった印を相手から攻撃側へずらす距離
		public const int COLLISION_MONSTER_LL = 40;
		public static Vector3D[][] COLLISION_GPOS;
		public static int[][][] COLLISION_SPOS;
		public static int[][][][] COLLISION_WEAPON_SPOS;
		static Vector3D work_scp = new Vector3D();
		int[][] temp_collisionData = { new int[4], new int[4] };
		int[] temp_cpos = new int[2];
		public static Vector3D charge_gpos = new Vector3D();
		public static int[] charge_spos = new int[2];

		// キャラ情報の歩く演出 {向き, x始め, x終わり, フレーム}
		public static readonly int[][] MOVE_DATA = {
			new int[] { 0, 80, 160, 40 }, new int[] { 1, 160, 160, 16 }, new int[] { 3, 160, 80, 40 }, new int[] { 2, 80, 80, 16 },
		};
		// ボス出現の演出 {0 立つ/1 歩く/2 跳ぶ, -, 向き, x始め, x終わり, フレーム}。4, 8, 12 は着地の煙
		public static readonly int[][] BOSS_ANIME_DATA = {
			new int[] { 1, 0, 3, 200, 120, 24 }, new int[] { 0, 0, 3, 120, 120, 10 }, new int[] { 0, 0, 0, 120, 120, 10 },
			new int[] { 2, 0, 0, 120, 120, 12 }, new int[] { 0, 0, 0, 120, 120, 8 }, new int[] { 1, 0, 1, 120, 160, 12 },
			new int[] { 0, 0, 1, 160, 160, 8 }, new int[] { 2, 0, 1, 160, 160, 12 }, new int[] { 0, 0, 1, 160, 160, 8 },
			new int[] { 1, 0, 2, 160, 80, 20 }, new int[] { 0, 0, 2, 80, 80, 8 }, new int[] { 2, 0, 2, 80, 80, 12 },
			new int[] { 0, 0, 3, 80, 80, 16 }, new int[] { 1, 0, 0, 80, 120, 12 },
		};
		// 月末の窓の演出 (フレーム): 全体, モンスターの頁, 収入の頁, 次の季節
		public static readonly int[] MWANIME_ALL = { 60, 120 };
		public static readonly int[] MWANIME_MONSTER = { 10, 30, 60 };
		public static readonly int[] MWANIME_INCOME = { 10, 30, 60 };
		public static readonly int[] MWANIME_NEXTSEASON = { 10, 40, 80 };
		// モンスター大量発生の窓 (x は 100 倍)
		public const int MA_START_LEFT = 3000;
		public const int MA_START_RIGHT = 21000;
		public const int MA_AREA_LEN = 6000;
		public const int MA_WAIT_MAX = 60;
		public const int MA_VX_MAX = 100;
		// {x, 目標x, 向き, カウント, 待ち, 範囲左, 範囲右, 状態, 速さ}
		public int[][] ma_data = JTool.MakeArray<int[][]>(new int[] { 6, 9 });

		// 魔法の鍋
		public static readonly int[] MPOTP_CAPACITY = { 10, 20, 30, 50 };
		public static readonly string[] MPOTP_ELEMENTNAME = { "体力", "技", "レベル", "経験値" };
		public static readonly string[][] MPOT_FUKIDASHIS = {
			new string[] { "すごい量だ!", "鍋があふれそう!" },
			new string[] { "いい感じ!", "ぐつぐつ…" },
			new string[] { "ちょっとだけ…", "まだまだ!" },
		};
		public static readonly int[] MPOTINDEX = { 0, 1, 2, 3, 4 };
		public static string MPOT_FUKIDASHI;
		public static int[][] mpParam = JTool.MakeArray<int[][]>(new int[] { 3, 5 });	// [0 前, 1 後, 2 差][hp, sp, lv, exp, mat]
		public int[] mpotOpenUpParam = new int[4];

		// 気持ちの上がり {やる気, ニコニコ}
		public static readonly int[] MENTALUP_MYHOME = { 3, 5 };
		public static readonly int[] MENTALUP_JOBCHANGE = { 3, 2 };
		public static readonly int[] MENTALUP_MEDAL = { 5, 10 };
		// 贈り物の評価 (0-5) ごとの {やる気, ニコニコ} と言葉
		static readonly int[][] PRESENT_UPPARAM = {
			new int[] { 0, 1 }, new int[] { 1, 2 }, new int[] { 1, 3 }, new int[] { 2, 5 }, new int[] { 3, 8 }, new int[] { 4, 12 },
		};
		static readonly string[] PRESENT_MSG = { "まあまあかな…", "ありがとう", "うれしい!", "とてもうれしい!", "最高です!!", "一生大事にします!!" };
		public static readonly string[] JOBCHANGE_FUKIDASHIS = { "がんばるぞ!", "新しい自分!", "よろしく!" };
		// クエスト参加の見込み (GetQuestJoinCommentIndex 0-6)
		public static readonly string[] QUESTJOIN_EVA_STR = { "とても無理そうです", "きびしそうです", "五分五分です", "いけそうです", "楽勝です", "余裕です", "ダンジョンは危険です" };
		public static readonly string[] QUESTJOIN_FUKIDASHI = { "こわい…", "不安だ…", "がんばろう", "いける!", "まかせて!", "楽勝!", "気をつけて" };

		// ポップアップの番号と、番号ごとの表示時間
		public const int PUPID_TOWNPOPULAR = 12;
		public const int PUPID_QUEST_MONSTER = 14;
		public const int PUPID_QUEST_START = 15;
		public const int PUPID_SHOP_NEW = 17;
		public const int PUPID_SHOP_TENANT = 18;
		public const int PUPID_BUILD_RESIDENT = 19;
		public const int PUPID_GET_MEDAL = 21;
		public const int PUPID_QUEST_CONTINUE_NOT = 22;
		public const int PUPID_ADD_SHOP = 23;
		public const int PUPID_QUEST_MONSTER_START = 24;
		public const int PUPID_QUEST_CONTINUE = 25;
		public static readonly int[] PUP_WAIT = {
			40, 40, 40, 40, 40, 40, 40, 40, 40, 40, 40, 40, 40, 40, 40, 40,
			40, 40, 40, 40, 60, 40, 40, 40, 40, 40, 40, 40, 40, 60, 60, 60,
		};
		public static readonly int[] IMG_DATA = { 0, 0, 32, 10 };	// ダンジョンバーの右の地 {sx, sy, 幅, 高さ}

		public static int townAddressIndex;	// 街の広さ (Map.TOWN_ADDRESS)
		public static int cntDispBtmBar;
		public static Vector getAppearChara_vec = new Vector();
		public static Vector getAppearChara_vec2 = new Vector();
		public static Character2 dispHuman_, dispMonster_;	// 窓に描くだけのキャラ (Setting で作る)
		public static int rankup_ok;	// 1 で条件なしに街ランクが上がる (試験用)
		public static int flg_procDamage, flg_procHumanNockBack, flg_procMonsterNockBack;

		public Canvas canvas_;
		public FormManager formMan_;
		public int frame_;
		public Vector tenantList_;
		public Quest selectQuest_;
		public Vector joinQuestList_;	// 選んだクエストに行くキャラ (JInteger キャラデータID)
		public int nowRank_, questRank_, questPoint_, questNum_, questDungeonCnt_, questActWeekNum_;
		public int townPoint_, townPopularPoint_, townPopularPointStock_, townPopularMaxRecord_;
		public bool townPopularBarLock_;
		public int monsterRank_, medalNum_, dungeon_lastAppear_;
		public int[] mpotParam_;
		public int cnt_dungeonBar_, asEventNum_, asEventNumSeason_;
		public int monthWindowState_, monthWindowStateCnt_, monthCnt_, eventActFlg_;
		public int[][][] records_;		// [今年, 去年][月 * 種類数 + お金の種類]{収入, 支出}
		public int monthSellTop, appear_rate;
		public int[][] tpplay_stock;
		public int downNum_, itemDiscoverNum_, residentWeekCnt_;
		public Vector addTPPList_;		// 人気の上下の印 {値, 種類, フレーム}
		public int[][][] tpClear_;		// [街ランク][条件]{年, 月}
		public int[] monthDispData_, monthDispDataHigh_;	// 月末の窓 {倒したモンスター, 街ポイント収入} と最高記録
		public bool[] monthDispDataHighFlg_;
		public Vector monthDieDatas;	// この月に倒したモンスター (JInteger モンスターデータID)
		public int[] monthDieDatasDisp;	// 月末の窓に出すモンスター (-1 なし)
		public int loadData_selectQuest_;
		public int[] loadData_joinQuestList_;
		public bool isExistInn_, isDispBtmBar;
		public Vector effBtmBar;
		public Vector questList = new Vector(), manyMonsterQuestList = new Vector();
		public Vector itemList = new Vector(), itemListRare = new Vector(), equipList = new Vector(), equipListRare = new Vector();
		// 下のバーの知らせ {0 来た/1 帰ってきた, キャラデータID, 残りフレーム}
		public Vector btmBarMsgList_;
		const int BTMBARMSG_TIME = 60;
		// ダンジョンバーの溜め攻撃の光 {キャラUID, 残りフレーム}
		public Vector dungeonBarEff_;
		const int DUNGEONBAR_EFF_TIME = 10;
		const int ADDTPP_TIME = 40;
		// メニューの NEW の印: アイテム, クエスト, 装備 [1 武器, 4 防具, 5 装飾品], 建てられる施設
		public bool isExistNewItem_, isExistNewQuest_, isExistBuildNew_;
		public bool[] isExistNewEquip_ = new bool[6];

		// 新しい街の状態
		public void Init()
		{
			frame_ = 0;
			tenantList_ = new Vector();
			selectQuest_ = null;
			joinQuestList_ = new Vector();
			nowRank_ = 0;
			questRank_ = 0;
			questPoint_ = 0;
			questNum_ = 0;
			questDungeonCnt_ = 0;
			questActWeekNum_ = 0;
			townPoint_ = 0;
			townPopularPoint_ = 0;
			townPopularPointStock_ = 0;
			townPopularMaxRecord_ = 0;
			townPopularBarLock_ = false;
			monsterRank_ = 0;
			medalNum_ = 0;
			dungeon_lastAppear_ = 0;
			mpotParam_ = new int[13];
			townAddressIndex = 0;
			cnt_dungeonBar_ = 0;
			asEventNum_ = 0;
			asEventNumSeason_ = 1;
			monthWindowState_ = 0;
			monthWindowStateCnt_ = 0;
			monthCnt_ = 0;
			eventActFlg_ = 0;
			records_ = JTool.MakeArray<int[][][]>(new int[] { 2, 12 * AppData.MONEY_KIND_NUM, 2 });
			monthSellTop = 0;
			appear_rate = 0;
			tpplay_stock = JTool.MakeArray<int[][]>(new int[] { 4, 2 });
			downNum_ = 0;
			itemDiscoverNum_ = 0;
			residentWeekCnt_ = 0;
			addTPPList_ = new Vector();
			tpClear_ = JTool.MakeArray<int[][][]>(new int[] { 5, 4, 2 });
			monthDispData_ = new int[2];
			monthDispDataHigh_ = new int[2];
			monthDispDataHighFlg_ = new bool[2];
			monthDieDatas = new Vector();
			monthDieDatasDisp = new int[8];
			loadData_selectQuest_ = -1;
			loadData_joinQuestList_ = new int[0];
			isExistInn_ = false;
			isDispBtmBar = false;
			cntDispBtmBar = 0;
			effBtmBar = new Vector();
			btmBarMsgList_ = new Vector();
			dungeonBarEff_ = new Vector();
		}

		// 前のゲームから引き継ぐもの: システムデータに引き継ぐ記録はない
		public void ReflectContinueGameData()
		{
		}

		// 下のバーの y: 0 描く範囲 (ここから 12 上が上端), 1 窓 (出始めは下からせり上がる)
		public int GetOyBtmBar(int part)
		{
			int oy = GameForm.VIEW_Y + GameForm.VIEW_H - 22;
			if (part == 0) {
				return oy + 12;
			}
			return oy + AppData.ClampMin(22 - cntDispBtmBar * 4, 0);
		}

		public void Regist_btmBarMsg(int type, int charaId)
		{
			btmBarMsgList_.AddElement(new int[] { type, charaId, BTMBARMSG_TIME });
		}

		public void Update_btmBarMsg()
		{
			if (btmBarMsgList_.Size() > 0) {
				int[] m = (int[])btmBarMsgList_.ElementAt(0);
				if (--m[2] <= 0) {
					btmBarMsgList_.RemoveElementAt(0);
				}
			}
		}

		public void DungeonBar_update()
		{
			if (IsSelectQuest()) {
				cnt_dungeonBar_++;
			}
			for (int i = dungeonBarEff_.Size() - 1; i >= 0; i--) {
				if (--((int[])dungeonBarEff_.ElementAt(i))[1] <= 0) {
					dungeonBarEff_.RemoveElementAt(i);
				}
			}
		}

		public void SetDungeonBarChargeEff(Character2 chara)
		{
			dungeonBarEff_.AddElement(new int[] { chara.uid_, DUNGEONBAR_EFF_TIME });
		}

		// 貯めた人気を 1 フレームに 1 ずつ人気へ移す (人気バーのロック中は止める)
		public void Update_addTPP()
		{
			if (townPopularPointStock_ != 0 && !townPopularBarLock_) {
				int v = AppData.Clamp(townPopularPointStock_, -1, 1);
				townPopularPointStock_ -= v;
				AddTownPopularPoint(v, false, 0);
			}
			for (int i = addTPPList_.Size() - 1; i >= 0; i--) {
				if (++((int[])addTPPList_.ElementAt(i))[2] >= ADDTPP_TIME) {
					addTPPList_.RemoveElementAt(i);
				}
			}
		}

		public void StockTownPopularPoint(int value)
		{
			townPopularPointStock_ += value;
		}

		public void AddTownPopularPoint(int value, bool effect, int kind)
		{
			townPopularPoint_ = AppData.ClampMin(townPopularPoint_ + value, 0);
			townPopularMaxRecord_ = AppData.ClampMin(townPopularMaxRecord_, townPopularPoint_);
			if (effect) {
				addTPPList_.AddElement(new int[] { value, kind, 0 });
			}
			TenantData.UpdateTownPopular();
		}

		public void AddTownPoint(int value)
		{
			townPoint_ = AppData.ClampMax(townPoint_ + value, TOWNPOINT_MAX);
			AddEffectBtmBar(0, value);
		}

		public void SubTownPoint(int value)
		{
			townPoint_ = AppData.ClampMin(townPoint_ - value, 0);
			AddEffectBtmBar(0, -value);
		}

		public bool ChPayTownPoint(int value)
		{
			return townPoint_ >= value;
		}

		public bool ChEventFlg(int flag)
		{
			return BitUtil.Check(eventActFlg_, flag);
		}

		public void OnEventFlg(int flag)
		{
			eventActFlg_ = BitUtil.On(eventActFlg_, flag);
		}

		public void OffEventFlg(int flag)
		{
			eventActFlg_ = BitUtil.Off(eventActFlg_, flag);
		}

		// ボスを倒すとクエストのランクが上がり、クエストポイントは 0 から
		public void UpQuestRank()
		{
			questRank_ = AppData.ClampMax(questRank_ + 1, QUESTRANK_MAX);
			questPoint_ = 0;
		}

		// 月末の窓の数値を作り、この月に倒したモンスターの記録を消す
		public void SetMWData()
		{
			monthDispData_[0] = monthDieDatas.Size();
			monthDispData_[1] = 0;
			for (int i = 0; i < monthDieDatasDisp.Length; i++) {
				monthDieDatasDisp[i] = -1;
			}
			int n = 0;
			for (int i = 0; i < monthDieDatas.Size(); i++) {
				int id = ((JInteger)monthDieDatas.ElementAt(i)).IntValue();
				monthDispData_[1] += apdat_.monsterData_[id].townPoint_;
				int j = 0;
				while (j < n && monthDieDatasDisp[j] != id) {
					j++;
				}
				if (j == n && n < monthDieDatasDisp.Length) {
					monthDieDatasDisp[n++] = id;
				}
			}
			for (int i = 0; i < monthDispData_.Length; i++) {
				monthDispDataHighFlg_[i] = monthDispData_[i] > monthDispDataHigh_[i];
				if (monthDispDataHighFlg_[i]) {
					monthDispDataHigh_[i] = monthDispData_[i];
				}
			}
			RefreshMonthDieMData();
		}

		// マイホームの税金 (キャラごとに貯まった分の合計)
		public int GetMyHomeTax()
		{
			int sum = 0;
			for (int i = 0; i < apdat_.characterData_.Length; i++) {
				sum += apdat_.characterData_[i].taxMoney_;
			}
			return sum;
		}

		// 装備の贈り物の評価 (0-5): 今の装備よりランクが高いほど、好みの種類なら +2
		public int GetUpParamEva(int equipRank, int presentRank, int presentType, int presentType2)
		{
			int eva = AppData.Clamp(2 + presentRank - equipRank, 0, 3);
			if (presentType == presentType2) {
				eva += 2;
			}
			return AppData.ClampMax(eva, 5);
		}

		// アイテムの贈り物の評価 (0-5): 職業の好み (0-2) とアイテムのランク
		public int GetUpParamEva_Item(int itemType, int rank)
		{
			return AppData.Clamp(itemType + rank / 2 + 1, 0, 5);
		}

		public int[] GetUpParamPutUpAndNicoNico(int eva)
		{
			return PRESENT_UPPARAM[eva];
		}

		public string GetUpParamMsg(int eva)
		{
			return PRESENT_MSG[eva];
		}

		// 店に見ていない品がある
		public bool IsExistShopSeeItem()
		{
			for (int i = 0; i < apdat_.itemData_.Length; i++) {
				if (apdat_.itemData_[i].restNum_ > 0 && !apdat_.itemData_[i].isShopSee) {
					return true;
				}
			}
			return false;
		}

		public bool IsExistShopSeeTenant()
		{
			for (int i = 0; i < apdat_.tenantData_.Length; i++) {
				TenantData td = apdat_.tenantData_[i];
				if (td.state_ != 2 && td.sellTownRank_ != -1 && td.sellTownRank_ <= nowRank_ && !td.isShopSee) {
					return true;
				}
			}
			return false;
		}

		public void RefreshNewItem()
		{
			isExistNewItem_ = false;
			for (int i = 0; i < apdat_.itemData_.Length; i++) {
				isExistNewItem_ |= apdat_.itemData_[i].haveNum_ > 0 && apdat_.itemData_[i].new_;
			}
		}

		public void RefreshNewQuest()
		{
			isExistNewQuest_ = false;
			for (int i = 0; i < apdat_.quests_.Size(); i++) {
				isExistNewQuest_ |= ((Quest)apdat_.quests_.ElementAt(i)).new_;
			}
		}

		public void RefreshNewEquipParts(int parts)
		{
			bool isNew = false;
			if (parts == 1) {
				for (int i = 0; i < apdat_.weaponData_.Length; i++) {
					isNew |= apdat_.weaponData_[i].haveNum_ > 0 && apdat_.weaponData_[i].new_;
				}
			} else if (parts == 4) {
				for (int i = 0; i < apdat_.armourData_.Length; i++) {
					isNew |= apdat_.armourData_[i].haveNum_ > 0 && apdat_.armourData_[i].new_;
				}
			} else if (parts == 5) {
				for (int i = 0; i < apdat_.accessoryData_.Length; i++) {
					isNew |= apdat_.accessoryData_[i].haveNum_ > 0 && apdat_.accessoryData_[i].new_;
				}
			}
			isExistNewEquip_[parts] = isNew;
		}

		public void SetIsExistBuildNew()
		{
			isExistBuildNew_ = false;
			for (int i = 0; i < apdat_.tenantData_.Length; i++) {
				isExistBuildNew_ |= apdat_.tenantData_[i].new_;
			}
		}

		// 重なったキャラを押し離す: モンスター同士、モンスターと冒険者 (倒れた者、ボス、止まっている者は動かさない)
		public void Collision()
		{
			for (int i = 0; i < apdat_.monsters_.Size(); i++) {
				Character2 m = (Character2)apdat_.monsters_.ElementAt(i);
				for (int j = i + 1; j < apdat_.monsters_.Size(); j++) {
					Collision_push(m, (Character2)apdat_.monsters_.ElementAt(j));
				}
				for (int j = 0; j < apdat_.humans_.Size(); j++) {
					Collision_push(m, (Character2)apdat_.humans_.ElementAt(j));
				}
			}
		}

		void Collision_push(Character2 a, Character2 b)
		{
			if (!a.IsBattleChara(a) || !b.IsBattleChara(b)) {
				return;
			}
			int[] ca = COLLISION_DATA[a.objType_ == 0 ? 0 : 3 + a.objSize_];
			int[] cb = COLLISION_DATA[b.objType_ == 0 ? 0 : 3 + b.objSize_];
			float dx = b.pos_.x_ - a.pos_.x_, dz = b.pos_.z_ - a.pos_.z_;
			float ox = (ca[2] + cb[2]) / 2 - Math.Abs(dx), oz = (ca[3] + cb[3]) / 2 - Math.Abs(dz);
			if (ox <= 0 || oz <= 0) {
				return;
			}
			bool fixA = BitUtil.Check(a.flag_, Character2.FLG_BOSS) || BitUtil.Check(a.flag_, Character2.FLG_MOVESTOP);
			bool fixB = BitUtil.Check(b.flag_, Character2.FLG_BOSS) || BitUtil.Check(b.flag_, Character2.FLG_MOVESTOP);
			if (fixA && fixB) {
				return;
			}
			float rate = fixA ? 1 : (fixB ? 0 : 0.5f);	// b が動く割合
			// 重なりの浅い方の軸で押し離す
			if (ox < oz) {
				float s = dx < 0 ? -ox : ox;
				a.pos_.x_ -= s * (1 - rate);
				b.pos_.x_ += s * rate;
			} else {
				float s = dz < 0 ? -oz : oz;
				a.pos_.z_ -= s * (1 - rate);
				b.pos_.z_ += s * rate;
			}
		}

		// 時計: 1か月 = DAY_SECOND1 秒 (20フレーム/秒) で4週。月末の少し前に月末の窓 (UpdateMonthWindow)
		public const int MONTH_FRAME = AppData.DAY_SECOND1 * 20;

		public void Update_date()
		{
			monthCnt_++;
			if (monthCnt_ % (MONTH_FRAME / 4) != 0) {
				return;
			}
			Update_myHome(monthCnt_ >= MONTH_FRAME);	// マイホーム
			int[] date = apdat_.save_.ints;	// [1]年 [2]月 (0-11) [3]週 (0-3)
			if (monthCnt_ < MONTH_FRAME) {
				date[3]++;
				return;
			}
			monthCnt_ = 0;
			int season = apdat_.GetSeason(date[2]);
			for (int i = 0; i < tenantList_.Size(); i++) {	// 月末: 建っている施設の維持費。年の終わりには施設の売上を消す
				Tenant t = (Tenant)tenantList_.ElementAt(i);
				int upkeep = t.state_ == Tenant.STATE_NORMAL ? t.GetTenantData().GetTenantParamAndBonus(3, t) : 0;
				apdat_.SubMoney(upkeep, 0);
				t.RecordSubMoney(upkeep);
				if (date[2] == 11) {
					t.RecordReset();
				}
			}
			date[3] = 0;
			date[2] = (date[2] + 1) % 12;
			if (date[2] == 0) {
				date[1]++;
				records_[1] = records_[0];	// 収支は [今年, 去年]
				records_[0] = JTool.MakeArray<int[][]>(new int[] { 12 * AppData.MONEY_KIND_NUM, 2 });
				FormManager.GetInstance().Push(new SubForm(SubForm.TYPE_MEDAL_LIST));	// 年の初めの勲章授与式
			}
			if (apdat_.GetSeason(date[2]) != season) {
				asEventNumSeason_ = 1;	// 街イベントは季節に1回
				for (int i = 0; i < apdat_.asEventData_.Length; i++) {
					apdat_.asEventData_[i].flag_ = BitUtil.Off(apdat_.asEventData_[i].flag_, 4);	// 今季は開催済み
				}
			}
			StockShopItem();	// 売り切れた品と街ランクの新しい品を入荷する
		}

		// ---- 施設の強化 ----
		// アイテムで TSTRENBONUS_ITEMNUM 回強化したら強化ボーナスの窓を出す (true: 出した、数え直す)
		public bool ChTenantStrenBonusWindow(Tenant tenant)
		{
			if (tenant.strenBonusData[Tenant.TSTRENBONUS_ITEM] < Tenant.TSTRENBONUS_ITEMNUM)
			{
				return false;
			}
			SubForm sub = new SubForm(SubForm.TYPE_TENANT_STREN_BONUS);
			sub.tenant_ = tenant;
			sub.tenantData_ = tenant.GetTenantData();
			sub.value1_ = Tenant.TSTRENBONUS_ITEM;
			apdat_.Push(sub);
			return true;
		}

		// 週ごと: マイホームを欲しがる冒険者を探す。月末: マイホームの住人の税金 (モンスターで稼いだ分の1割と Lv ごとに 20G)、
		// 明細 (MYHOME_TAX) を見せてから受け取る (TAX_INCOME)
		public void Update_myHome(bool monthEnd)
		{
			Update_residentFlg(true);
			bool tax = false;
			for (int i = 0; i < apdat_.characterData_.Length && monthEnd; i++)
			{
				CharacterData cd = apdat_.characterData_[i];
				if (cd.state_ != 0 && cd.myHouse_[2] == 1)
				{
					cd.taxMoney_ += cd.GetLv() * 20 + cd.monsterMoney_ / 10;
					tax = true;
				}
			}
			if (tax)
			{
				apdat_.Push(new SubForm(SubForm.TYPE_TAX_INCOME));
				apdat_.Push(new SubForm(SubForm.TYPE_MYHOME_TAX));
			}
		}

		public void Draw_tenantStrength(Graphics g, TenantData tenantData, int frame)
		{
			Draw_tenantStrength(g, tenantData, frame, false);
		}

		// 強化・レベルアップの前後の値 (TenantData.tenantItemParam) を数えあげて見せる; frame < 0 はまだ出さない
		// flag: アイテムで強化した (見出しが変わる)
		public void Draw_tenantStrength(Graphics g, TenantData tenantData, int frame, bool flag)
		{
			if (frame < 0)
			{
				return;
			}
			g.SetColor(SubForm.SC_WINDOW_BTM_BLACK);
			g.DrawString(flag ? tenantData.name_ + "が強化されました!" : tenantData.name_ + " レベル" + tenantData.lv_, 120, 118, Graphics.CENTER);
			for (int i = 0; i < TenantData.TENANTITEM_NAME.Length; i++)
			{
				int y = 148 + i * 18;
				int before = TenantData.tenantItemParam[0][i], after = TenantData.tenantItemParam[1][i];
				int v = GameUtil.RateConvert(frame, 10, 30, before, after, true);
				g.SetColor(SubForm.SC_WINDOW_BLUE);
				g.DrawString(TenantData.TENANTITEM_NAME[i], 40, y);
				g.SetColor(SubForm.SC_WINDOW_BTM_BLACK);
				g.DrawString(i == 0 ? form.MyFormBase.YEN("G", before) : "" + before, 130, y, Graphics.RIGHT);
				g.DrawString("→", 140, y);
				g.DrawString(i == 0 ? form.MyFormBase.YEN("G", v) : "" + v, 200, y, Graphics.RIGHT);
				if (frame >= 30 && after > before)
				{
					g.SetColor(SubForm.SC_WINDOW_RED);
					g.DrawString("UP", 204, y);
				}
			}
		}

		// 強化ボーナス (82): 0 ページ目は施設、1 ページ目は喜ぶ冒険者たちと人気
		public void Draw_tenantStrenBonus(Graphics g, TenantData tenantData, Vector list, int frame, int frame2, int page)
		{
			apdat_.DrawWindow(g, 222, 170, 0, "強化ボーナス");
			apdat_.DrawBox(g, 15, 139, 224, 202);
			g.SetColor(SubForm.SC_WINDOW_BTM_BLACK);
			if (page == 0)
			{
				g.DrawString(tenantData.name_ + "を", 120, 90, Graphics.CENTER);
				g.DrawString(Tenant.TSTRENBONUS_ITEMNUM + "回強化しました!", 120, 108, Graphics.CENTER);
			}
			else
			{
				g.DrawString("冒険者たちが喜んでいます!", 120, 90, Graphics.CENTER);
				g.DrawString("街の人気が上がります", 120, 108, Graphics.CENTER);
			}
			for (int i = 0; i < list.Size() && i < 3; i++)
			{
				CharacterData cd = (CharacterData)list.ElementAt(i);
				int y = 148 + i * 18;
				int imgCnt = page == 1 ? frame2 % 16 / 4 : 0;
				SetDispPlayerData(0, cd.GetJob().GetImgId(cd), imgCnt, 1, frame2);
				DrawDispPlayer(g, 50, y + 16, cd.GetWeapon().id_, imgCnt);
				g.SetColor(SubForm.SC_WINDOW_BTM_BLACK);
				g.DrawString(cd.GetName(), 70, y);
			}
			if (frame >= 40)
			{
				Draw_btmCursor(g, 120, 206, frame);
			}
		}

		// ---- プレゼント、がんばり・満足 ----
		public const int PUTUP_BONUS_STEP = 10;	// がんばりがこれだけ貯まるごとに能力値がすべて1上がる
		// 最後に上がった気持ち {がんばり, 満足} (Draw_mentalUp が描く)
		public static int[] mentalUp_ = new int[2];

		// 持っているアイテムを1つ使う (冒険者へのプレゼント、施設の強化): 在庫が減り、なくなれば一覧から消える。
		// 効き目 (回復、能力値、魔法) はプレゼントの演出 (SubForm.SetPresentParam) が出す
		public void PresentItem(ItemData itemData, Vector list)
		{
			itemData.SubItem();
			itemData.new_ = false;
			if (itemData.haveNum_ <= 0) {
				list.RemoveElement(itemData);
			}
			RefreshNewItem();
		}

		public static SubForm SetMedalParam(CharacterData cd, int putUp, int niconico)
		{
			return SetMedalParam(cd, putUp, niconico, false);
		}

		// がんばり・満足を上げる (medal: 勲章も1つ)。がんばりが PUTUP_BONUS_STEP の区切りを越えたら能力値が上がり、
		// その演出 (TYPE_CHARA_PUTUP_BONUS) を返す; 呼び出し元が charaData_ を入れて積む。越えなければ null
		public static SubForm SetMedalParam(CharacterData cd, int putUp, int niconico, bool medal)
		{
			mentalUp_[0] = putUp;
			mentalUp_[1] = niconico;
			int bonus = (cd.putUp_ + putUp) / PUTUP_BONUS_STEP - cd.putUp_ / PUTUP_BONUS_STEP;
			cd.putUp_ += putUp;
			cd.niconicoValue_ += niconico;
			if (medal) {
				cd.medalNum_++;
			}
			if (bonus <= 0) {
				return null;
			}
			// [0 前, 1 後, 2 差][HP, 攻撃力, 防御力, 魔力]
			int[][] p = CharacterData.charaEquipParam[0];
			cd.UpdateBattleParam();
			p[0] = (int[])cd.equipParam_.Clone();
			for (int i = 0; i < CharacterData.BP_NAME.Length; i++) {
				cd.AddTUseValue(i, bonus);
			}
			p[1] = (int[])cd.equipParam_.Clone();
			for (int i = 0; i < p[2].Length; i++) {
				p[2][i] = p[1][i] - p[0][i];
			}
			return new SubForm(SubForm.TYPE_CHARA_PUTUP_BONUS);
		}

		// 気持ちが上がった様子 (勲章授与式、マイホーム完成、プレゼントの2ページ目 page 1 に、下の箱 y 139-202 へ):
		// 名前、次に がんばり、満足 の今の値と上がった分が frame 10, 20 で順に出る
		public void Draw_mentalUp(Graphics g, int page, int frame, CharacterData charaData)
		{
			if (page == 0) {
				return;
			}
			g.SetColor(SubForm.SC_WINDOW_BTM_BLACK);
			g.DrawString(MyFormBase.LT("<0>さんの", charaData.GetName()), 120, 146, Graphics.CENTER);
			string[] names = { "がんばり", "満足" };
			int[] values = { charaData.putUp_, charaData.niconicoValue_ };
			for (int i = 0; i < names.Length; i++) {
				if (frame < (i + 1) * 10) {
					break;
				}
				int y = 164 + i * 18;
				g.SetColor(SubForm.SC_WINDOW_BTM_BLACK);
				g.DrawString(names[i], 50, y);
				g.DrawString(string.Empty + values[i], 150, y, Graphics.RIGHT);
				if (mentalUp_[i] > 0) {
					g.SetColor(SubForm.SC_WINDOW_RED);
					g.DrawString("+" + mentalUp_[i], 190, y, Graphics.RIGHT);
				}
			}
		}

		// ---- お店: アイテムの購入と売却 ----
		// 店の在庫を1つ買う (お金が足りるかは画面が確かめる); 売り切れたら list から外す
		public void BuyItem(ItemData itemData, Vector list)
		{
			apdat_.SubMoney(itemData.price_, 1);	// 1 お店
			itemData.restNum_--;
			itemData.AddItem();
			if (itemData.restNum_ <= 0)
			{
				list.RemoveElement(itemData);
			}
		}

		// 1つを半値で売る; 無くなったら list から外す
		public void SellItem(ItemData itemData, Vector list)
		{
			apdat_.AddMoney(itemData.price_ / 2, 1);	// 1 お店
			itemData.SubItem();
			if (itemData.haveNum_ <= 0)
			{
				list.RemoveElement(itemData);
			}
		}

		// ---- クエスト: 毎週の依頼、ダンジョンを建てる、中止 ----
		const int QUEST_WAIT_MAX = 3;	// 受けられる依頼の数
		const int QUEST_WEEK_MAX = 8;	// この週数ごとに続けるか聞く
		SubForm continueForm_;			// クエスト継続 (閉じたら答えを見る)

		// 毎フレーム: 出発した一行で街にいない冒険者を呼ぶ (探索が始まるまで)、クエスト継続の答え。
		// 週の始め: 実行中なら QUEST_WEEK_MAX 週ごとに続けるか聞き、受けていない依頼が QUEST_WAIT_MAX より少なければ依頼を1つ出す
		public void Update_quest()
		{
			Tenant dungeon = IsSelectQuest() ? selectQuest_.GetDungeon() : null;
			for (int i = 0; dungeon != null && dungeon.dungeonCnt_ == 0 && i < joinQuestList_.Size(); i++) {
				int id = ((JInteger)joinQuestList_.ElementAt(i)).IntValue();
				bool here = !BitUtil.Check(apdat_.characterData_[id].flag_, 2);	// 一行から外れたか、街にいる
				for (int j = 0; j < apdat_.humans_.Size() && !here; j++) {
					here = ((Character2)apdat_.humans_.ElementAt(j)).charaDataId_ == id;
				}
				if (!here) {
					Character2 human = AppearHuman(Character2.GetHumanUniqueId(), id);
					human.AddCommandGoTenant(0);
					apdat_.humans_.AddElement(human);
					Regist_btmBarMsg(0, id);
				}
			}
			if (continueForm_ != null && !formMan_.forms_.Contains(continueForm_)) {
				if (continueForm_.result_ == 0 && IsSelectQuest()) {
					apdat_.SubMoney(continueForm_.value1_, 4);
					apdat_.AddPopupMessage(PUPID_QUEST_CONTINUE);
				} else if (IsSelectQuest()) {
					Quit_quest();
					apdat_.AddPopupMessage(PUPID_QUEST_CONTINUE_NOT);
				}
				continueForm_ = null;
			}
			if (monthCnt_ % (MONTH_FRAME / 4) != 0) {
				return;
			}
			if (IsSelectQuest() && ++questActWeekNum_ >= QUEST_WEEK_MAX && continueForm_ == null) {
				questActWeekNum_ = 0;
				continueForm_ = new SubForm(SubForm.TYPE_QUEST_CONTINUE);
				continueForm_.quest_ = selectQuest_;
				continueForm_.value1_ = selectQuest_.GetQuestData().cost_;
				apdat_.Push(continueForm_);
			}
			int waitNum = 0;
			for (int i = 0; i < apdat_.quests_.Size(); i++) {
				if (apdat_.quests_.ElementAt(i) != selectQuest_) {
					waitNum++;
				}
			}
			// 一覧が空ならダンジョン (最初の依頼はダンジョン: CAMERAMOVE_DUNGEON)、ほかは半々。
			// クエストポイントが QUEST_BOSS に届けば、ボス討伐が一覧にないうちは討伐 (GetStartQuest がボスを出す)
			bool boss = false;
			for (int i = 0; i < apdat_.quests_.Size(); i++) {
				boss |= BitUtil.Check(((Quest)apdat_.quests_.ElementAt(i)).GetQuestData().flag_, 2);
			}
			int type = apdat_.quests_.Size() == 0 ? 0 : questPoint_ >= QUEST_BOSS ? (boss ? 0 : 1) : GameUtil.Random(2);
			if (waitNum < QUEST_WAIT_MAX && GenerateQuest(type) != null) {
				isExistNewQuest_ = true;
				if (type == 1) {
					apdat_.AddPopupMessage(PUPID_QUEST_MONSTER);
				}
			}
		}

		// 募集に応える冒険者 (CharacterData): 街にいて帰るところでない冒険者 (9人まで)、3人に足りなければ街にいない知っている冒険者
		public Vector GetQuestCandidates()
		{
			Vector list = new Vector();
			for (int i = 0; i < apdat_.humans_.Size() && list.Size() < 9; i++) {
				Character2 c = (Character2)apdat_.humans_.ElementAt(i);
				if (c.objType_ == 0 && !BitUtil.Check(c.flag_, Character2.FLG_GOHOME)) {
					list.AddElement(c.GetCharacterData());
				}
			}
			for (int i = 0; i < apdat_.characterData_.Length && list.Size() < 3; i++) {
				CharacterData cd = apdat_.characterData_[i];
				bool inTown = false;
				for (int j = 0; j < apdat_.humans_.Size() && !inTown; j++) {
					inTown = ((Character2)apdat_.humans_.ElementAt(j)).charaDataId_ == i;
				}
				if (cd.state_ != 0 && !inTown) {
					list.AddElement(cd);
				}
			}
			return list;
		}

		// クエストのダンジョンを address に建て、お宝と魔物を置く (建てられなければ null)
		public Tenant Proc_buildDungeon(QuestData questData, int treasureLv, int[] address)
		{
			Vector dungeons = TenantData.tenantData_dungeons;
			if (dungeons == null || dungeons.Size() == 0) {
				return null;
			}
			TenantData td = (TenantData)dungeons.ElementAt(GameUtil.Random(dungeons.Size()));
			int[][] cells = TenantData.SETMAPCHIP_ADDRESS[td.mapchipPattern_][0];
			for (int i = 0; i < cells.Length; i++) {
				int x = address[0] + cells[i][0], y = address[1] + cells[i][1];
				if (!Map.IsInMap(x, y) || Map.IsInTown(x, y) || apdat_.mapchip_[y][x].state_ != Mapchip.STATE_PLAIN) {
					td = (TenantData)dungeons.FirstElement();	// 入らなければ1マスのダンジョン
					break;
				}
			}
			Tenant dungeon = TenantData.Build(address, td.id_, 0, true, false);
			dungeon.treasureLv_ = treasureLv;
			// 採掘リスト {探索率, 0 お宝/1 魔物, 状態, カウント, 種類/-, ID/体力}
			int[][] items = GetQuestItemList(treasureLv, 2 + treasureLv / 3, questData.type_);
			int monsterNum = 1 + treasureLv / 4;
			int n = items.Length + monsterNum;
			for (int i = 0, k = 0; i < n; i++) {
				int req = 10 + 80 * i / n + GameUtil.Random(80 / n);
				if (k < items.Length && (i % 2 == 0 || monsterNum == 0)) {
					dungeon.dungeonObjList_.AddElement(new int[] { req, 0, 0, 0, items[k][0], items[k][1] });
					k++;
				} else {
					dungeon.dungeonObjList_.AddElement(new int[] { req, 1, 0, 0, 0, 2 + treasureLv / 3 });
					monsterNum--;
				}
			}
			apdat_.map_.UpdateMapchipId();
			return dungeon;
		}

		// 実行中のクエストをやめる: 一行を街へ戻し、クエストとダンジョンをなくす
		public void Quit_quest()
		{
			Quest quest = selectQuest_;
			if (quest == null) {
				return;
			}
			int[] adr = quest.address_;
			Tenant dungeon = quest.GetDungeon();
			for (int i = 0; i < apdat_.humans_.Size(); i++) {
				Character2 c = (Character2)apdat_.humans_.ElementAt(i);
				if (!BitUtil.Check(c.GetCharacterData().flag_, 2) || c.useTenant_[0] != adr[0] || c.useTenant_[1] != adr[1]) {
					continue;
				}
				if (dungeon != null) {
					dungeon.RemoveTenantUseHuman(c);
				}
				c.flag_ = BitUtil.Off(c.flag_, 33);
				c.ClearScript();
				c.ResetRouteData();
				c.ChangeState(0);
				c.AddCommandWait(i * 5);
				c.AddCommandGoTenant(0);
			}
			Quest.EndSelectQuest();
			if (dungeon != null) {
				TenantData.DestructTenant(dungeon.baseAddress_, true);
				apdat_.map_.UpdateMapchipId();
			}
		}
	}
}
