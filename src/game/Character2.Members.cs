using System;
using java.lang;
using java.util;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.m3d4.util3d;
using main;

namespace game {
// Character2 のフィールド・定数・表と、どのピースにも無かったメソッド
public partial class Character2 {

	public static AppData apdat_ { get { return AppData.GetInstance(); } }
	public static UserData udat_ { get { return UserData.GetInstance(); } }

	// ---- スクリプト命令 (Script() の判定順) ----
	public const int SCR_WAIT = 0, SCR_CHANGESTATE = 1, SCR_CHANGESEB = 2, SCR_CHANGEDIRECT = 3, SCR_FLAG = 4, SCR_FLAGON = 5, SCR_FLAGOFF = 6,
		SCR_GOTENANT = 7, SCR_GOOUTTOWN = 8, SCR_OUTWALK = 9, SCR_OUTWALK_TOPLACE = 10, SCR_OUTWALKMONSTER = 11, SCR_MONSTERBOSSAROUND = 12,
		SCR_MOVE = 13, SCR_HUMANCHARGE = 14, SCR_HUMANMAGIC = 15, SCR_HUMANRECOVER = 16, SCR_MONSTERCHARGE = 17, SCR_CHARAFUKIDASHI = 18,
		SCR_EFTENANTUSE = 19, SCR_RANKPOINT = 20, SCR_TENANTUSE = 21, SCR_ACTFINISH = 22, SCR_JAMPDATAINIT = 23, SCR_JAMPDATA = 24,
		SCR_EFFECT_CHANGEWEAPON = 25, SCR_EFFECT_CHANGEARMOUR = 26, SCR_RECOVEREFFECT = 27, SCR_RETURNTOWN = 28, SCR_EFFECT_CHANGEWEAPON_UI = 29,
		SCR_EFFECT_CHANGEACCESSORY_UI = 30, SCR_GETNICOVALUE = 31, SCR_SETJAMPGLADVY = 32, SCR_ITEMOPEN = 33;

	// ---- flag_ のビット (1,2,16,32,64 は数字のまま使われている) ----
	public const int FLG_MOVESTOP = 8, FLG_BATTLEINGROUP = 128, FLG_ANIME = 256, FLG_GOHOME = 512, FLG_GOHOME_NOTRETURN = 1024,
		FLG_AURA = 2048, FLG_AURA_MONSTER = 4096, FLG_FIRSTCHARA = 8192, FLG_BOSS = 16384, FLG_DISPOFF = 32768, FLG_NON_MOVEAREA = 65536;

	public const int IDLE = 0;                      // state_: 通常 (歩き・行き先決め)
	public const int CHARAFUKIDASHI_OUTSHOP = 10;   // お店から出たときのふきだし
	public const int MOVE_SPEED = 5;                // 1フレームの移動量 (1マス=100)
	public const int MISS_RATE = 10;                // モンスターの攻撃が外れる%
	public const int DOWN_TIME = 1200;              // ダウンから起きるまで
	public const int DUNGEONOUT_TIME = 36;
	public const int CANNON_TIME = 60;
	public const int CAMP_TIME = 120;
	public const int EFF_LVUP_TIME = 48;
	public const int SEB_H_WALK_ASPEED = 4;         // 歩き1コマのフレーム数
	public static readonly int[] SEB_H_WALK_MONSTER_SPEED = { 4, 5, 6, 7 };  // [大きさ]

	// ---- エフェクトの表 (AppData と共通のものはそちらを使う) ----
	public static int[] EFF_DAMAGE_TIME = { 16, 24 };
	public static int[] EFF_DAMAGE_DIS_Y = AppData.EFF_DAMAGE_DIS_Y;
	public static int[] EFF_DAMAGE2_TIME = AppData.EFF_DAMAGE2_TIME;
	public static int[] EFF_DAMAGE2_DIS_Y = AppData.EFF_DAMAGE2_DIS_Y;
	public static int[] EFF_GETMONEY_TIME = AppData.EFF_GETMONEY_TIME;
	public static int[] EFF_GETMONEY_DIS_Y = AppData.EFF_GETMONEY_DIS_Y;
	public static int[] EFF_GETARMOUR_TIME = { 8, 32 };
	public static int[] EFF_GETARMOUR_DIS_Y = { 0, 16 };
	public static int[] EFF_MAGICSTART_TIME = AppData.EFF_MAGICSTART_TIME;
	public static int[] EFF_MAGICSTART_SEBF = AppData.EFF_MAGICSTART_SEBF;
	public static int[] EFF_EXPLOSION_TIME = AppData.EFF_EXPLOSION_TIME;
	public static int[] EFF_RECOVER1_TIME = AppData.EFF_RECOVER1_TIME;
	public static int[][] EFF_RECOVER1_POS = AppData.EFF_RECOVER1_POS;
	public static int[] EFF_RECOVER2_TIME = AppData.EFF_RECOVER2_TIME;
	public static int[] EFF_RECOVER2_SEBF = AppData.EFF_RECOVER2_SEBF;
	public static int[][] EFF_RECOVER2_POS = AppData.EFF_RECOVER2_POS;
	public static int[] EFF_SATSMOKE_TIME = AppData.EFF_SATSMOKE_TIME;
	public static int[] EFF_SATSMOKE_SEBF = AppData.EFF_SATSMOKE_SEBF;
	public static int[] EFF_SATSMOKEDEST_TIME = AppData.EFF_SATSMOKEDEST_TIME;
	public static int[] EFF_SATSMOKE01_TIME = { 3, 6, 9, 12 };
	public static int[] EFF_SATSMOKE01_DIS_Y = { 0, -3, -6, -8 };
	public static int[] EFF_SATSMOKE02_TIME = { 2, 4, 6, 8, 10 };
	public static int[] EFF_SATSMOKE02_DIS_Y = { -4, -8, -12, -16, -20 };
	public static int[] EFF_SATSMOKE03_TIME = { 4, 8, 12 };
	public static int[] EFF_SATSMOKE03_DIS_Y = { -20, -12, -4 };
	public static int[] EFF_MISS_TIME = { 4, 8, 16 };
	public static int[] EFF_MISS_DIS_Y = { 8, 20 };
	public static int[] EFF_CHARGEWIND_TIME = { 2, 4, 6, 8 };
	public static int[] EFF_CHANGEWEAPON_TIME = { 8, 34, 42 };     // 上がる, 止まる, 下りきる (武器屋のウエイト42)
	public static int[] EFF_CHANGEWEAPON_DIS_Y = { 0, 20 };
	public static int[][] EFF_CHANGEWEAPON_OFF = { new int[] { -6, 0 }, new int[] { 6, 0 }, new int[] { 6, 0 }, new int[] { -6, 0 } };  // [向き]
	public static int[] EFF_NICONICO_TIME = { 4, 8, 10, 30 };      // [2] 上がりきる
	public static int[] EFF_NICONICO_DY = { 0, 20 };
	public static int[] EFF_PUTUP_TIME = { 10, 30 };
	public static int[] EFF_PUTUP_DY = { 0, -12 };
	public static int[] EFF_EXPUP_DY = { 0, -12 };
	public static int[][][] EF_MAGIC_DATA = AppData.EF_MAGIC_DATA;
	public static int[][] EF_MAGIC_RESLIST = AppData.EF_MAGIC_RESLIST;
	public static int[] PB_ANIME_TIME_DAMAGE = { 4, 12, 16 };      // 待ち, 減り終わり, 終了
	public static int[] PB_ANIME_TIME_RECOVER = { 0, 8, 10 };
	public static readonly int[][] OFF_EFPINCE = { new int[] { -8, -30 }, new int[] { 8, -30 } };  // ピンチ表示 [前向き/後ろ向き]

	// ---- アニメ ----
	// HUMAN_ANIME[seb] = コマの切り替えフレーム (最後が全長): 0歩き 1斬り 2弓 3突き 4魔法 5回転 6勝利 7ゴースト 8被弾 9掲げ 10運び 11使う
	public static readonly int[][] HUMAN_ANIME = {
		new int[] { 4, 8, 12, 16 }, new int[] { 3, 6, 9, 14 }, new int[] { 8, 12, 16 }, new int[] { 4, 8, 12, 16 },
		new int[] { 10, 16, 20 }, new int[] { 4, 8, 12, 16 }, new int[] { 10, 20, 30, 40 }, new int[] { 10, 20 },
		new int[] { 4, 8 }, new int[] { 10 }, new int[] { 8, 16 }, new int[] { 10, 16, 20 },
	};
	public static readonly int[] MONSTER_CHARGE_ANIME = { 6, 8, 16, 24, 30 };  // 跳ぶ, 進む, 当たり判定, 戻る, 終了
	public static readonly int[] MONSTER_CHARGE_ANIME2 = { 4, 12, 20, 26 };

	// ---- ふきだし ----
	public static readonly string[] FUKIDASHI_STR = { "！", "？", "♪", "…", "ありがとう！" };
	// キャラふきだし [id]: 0被弾 1突撃 2ダウン 5勝利 7ちょっと 9施設利用後 10お店を出る 18ぶちきれ
	public static readonly int[] CF_RATE = { 300, 200, 1000, 300, 300, 500, 300, 1000, 300, 500, 500, 300, 300, 300, 500, 300, 500, 500, 1000 };  // 千分率
	public static readonly int[] CF_TIME = { 30, 30, 40, 40, 40, 40, 40, 30, 40, 40, 40, 40, 40, 40, 40, 40, 40, 40, 30 };
	public static readonly string[][] CF_STR = {
		new string[] { "痛っ！", "やったな！" }, new string[] { "いくぞ！", "えいっ！" }, new string[] { "やられた…", "もうだめ…" },
		new string[] { "いい天気だ", "のんびりしよう" }, new string[] { "お腹すいた", "何か食べたい" }, new string[] { "勝った！", "楽勝！" },
		new string[] { "疲れた…", "休みたい" }, new string[] { "ちょっと！", "助けて！" }, new string[] { "宝物だ！", "何か落ちてる" },
		new string[] { "満足！", "いい買い物だった" }, new string[] { "また来るよ", "さようなら" }, new string[] { "冒険だ！", "出発！" },
		new string[] { "ただいま", "帰ってきた" }, new string[] { "大丈夫？", "しっかり！" }, new string[] { "ありがとう", "助かった" },
		new string[] { "強そうだ", "気をつけろ" }, new string[] { "強くなった！", "レベルアップ！" }, new string[] { "新しい武器だ", "似合うかな" },
		new string[] { "許さない！", "怒ったぞ！" },
	};
	// CF_STR の行ごとの文字絵 (resCom_.seb[96] のコマ)
	public static readonly int[][] CF_STR_PARAM_SEB = {
		new int[] { 0, 1 }, new int[] { 2, 3 }, new int[] { 4, 5 }, new int[] { 6, 7 }, new int[] { 8, 9 }, new int[] { 10, 11 }, new int[] { 12, 13 },
		new int[] { 14, 15 }, new int[] { 16, 17 }, new int[] { 18, 19 }, new int[] { 20, 21 }, new int[] { 22, 23 }, new int[] { 24, 25 },
		new int[] { 26, 27 }, new int[] { 28, 29 }, new int[] { 30, 31 }, new int[] { 32, 33 }, new int[] { 34, 35 }, new int[] { 36, 37 },
	};
	public static readonly int[][] CF_STR_PARAM_SEB_EN = CF_STR_PARAM_SEB;
	// 一言ふきだし (0-6, 58 はぶちきれ)
	public static readonly string[] CF_STR2 = {
		"こらっ！", "なにするんだ！", "ひどい！", "もう怒った！", "許さないぞ！", "いいかげんにして！", "ふざけるな！", "こんにちは", "いい町だね", "にぎやかだ",
		"おなかすいた", "のどがかわいた", "眠いなあ", "買い物しよう", "武器がほしい", "防具がほしい", "宿屋はどこ？", "冒険に行きたい", "モンスターだ！", "がんばるぞ",
		"つかれた", "ひと休み", "いい天気", "雨が降りそう", "お金がない", "お金持ちになりたい", "強くなりたい", "レベルアップ！", "やったね", "ありがとう",
		"またね", "ただいま", "いってきます", "おかえり", "すごい！", "たのしい！", "うれしい！", "こわい…", "さみしい…", "びっくり！",
		"宝物だ！", "何か落ちてる", "助けて！", "大丈夫？", "しっかり！", "おいしい！", "まずい…", "高いなあ", "安い！", "満足！",
		"また来よう", "家がほしい", "この町に住みたい", "クエストだ！", "ボスだ！", "勝った！", "負けた…", "逃げろ！", "ぶっとばす！",
	};

	// ---- 状態・行動の表示 ----
	public static readonly string[] STATE_NAME = {
		"通常", "戦闘", "ダウン", "退場", "待機", "町の外", "待機", "待機", "出現", "待機", "戦闘終了",
		"拾いに行く", "運ばれ中", "救助", "待機", "待機", "待機", "町中徘徊", "戦闘準備", "帰宅", "ダンジョン脱出",
	};
	public static readonly string[] NOBATTLESTARTREASON_STR = { "", "(町の中)", "(体力不足)", "(荷物あり)" };
	public static readonly string[] ACTINFO_NAME = { "突撃", "魔法", "行動判断", "移動先決定", "MAAなし", "移動先なし", "移動中" };
	public static readonly int[] ACTINFO_COLOR = {
		Graphics.GetColorOfRGB(255, 120, 120), Graphics.GetColorOfRGB(160, 160, 255), Graphics.GetColorOfRGB(255, 255, 160), Graphics.GetColorOfRGB(160, 255, 160),
		Graphics.GetColorOfRGB(200, 200, 200), Graphics.GetColorOfRGB(200, 200, 200), Graphics.GetColorOfRGB(160, 255, 255),
	};

	// ---- 戦闘の表 ----
	// ACT_RATE2[battleType][届く状況 0なし/1魔法だけ/2武器][ACT_TYPE の0番を選ぶ%, ...]
	public static readonly int[][][] ACT_RATE2 = {
		new int[][] { new int[] { 100, 0 }, new int[] { 30, 70 }, new int[] { 80, 20 } },
		new int[][] { new int[] { 100, 0 }, new int[] { 80, 20 }, new int[] { 40, 60 } },
	};
	public static readonly int[][] ACT_TYPE = { new int[] { 0, 0 }, new int[] { 1, 0 }, new int[] { 2, 1 } };  // 0移動 1魔法/回復 2突撃
	public static readonly int[][] ACT_WEIGHTS = { new int[] { 5, 3, 2 }, new int[] { 3, 4, 3 } };
	public static readonly float[][] M_DAMAGE = { new float[] { 1.0f, 1.0f, 1.0f }, new float[] { 1.5f, 1.5f, 1.5f } };  // [強い魔法][属性]
	public static readonly int[] MAP_RATE = { 70, 90, 100 };       // monsterActPolicy_ 0,1,2 の累積%
	public static readonly int[] MAP_RATE_BOSS = { 30, 60, 100 };
	// USE_PLACEPOINT[利用先][利用回数] 行き先の重み: 0店 1門 2組合 3酒場・大砲, [5] 帰宅 (行き先の数ごと)
	public static readonly int[][] USE_PLACEPOINT = {
		new int[] { 60, 40, 20, 10 }, new int[] { 10, 20, 40, 60 }, new int[] { 40, 30, 20, 10 }, new int[] { 30, 20, 10 }, new int[] { 10 }, new int[] { 10, 20, 40, 60 },
	};
	public static readonly int[] direct_dis_free = { 1, 2, 3, 4, 5 };
	public static float w_dis = 2, w_position = 1;

	// ---- UserData.Setting が作るもの ----
	public static int[] ENEMY_SIZE_NUM;
	public static Vector3D[] HIT_POS;
	public static float[] ACT_WEIGHTS_SUM;
	public static int[] FUKIDASHI_W;
	public static int[][] CF_STR_PARAM_LEN;
	public static int[][][] body_off_slash;
	public static float[] MONSTER_CHARGE_MOTION_PY1, MONSTER_CHARGE_MOTION_PY2;
	public static float NOCKBACK_VY, GRAVITY, JAMPGLAD_VY, GRAVITY_JAMPGALD, CANNON_VY, CANNON_GRAVITY, DUNGEONOUT_GRAVITY;

	// ---- 作業用 ----
	public static int[] df_cpos = new int[2], ef_cpos = new int[2], temp_spos = new int[2], camera_pos_shadow = new int[2], charge_spos = new int[2];
	public static Vector3D temp_gpos = new Vector3D(), adjustPos = new Vector3D(), charge_gpos = new Vector3D();
	public static int E_LINE;

	// ---- キャラごと ----
	public int uid_, charaDataId_, objType_, objSize_, bodyImg_, animeIndex_, direct_, seb_, sebCnt_;  // objType_ 0人 1モンスター
	public Vector script_ = new Vector();
	public int insertScriptIndex_ = -1;
	public Vector3D pos_ = new Vector3D(), shadowPos_ = new Vector3D(), goalPos_ = new Vector3D(), goalPos2_ = new Vector3D(), v_ = new Vector3D();
	public Vector3D monsterChargePos_ = new Vector3D(), old_pos = new Vector3D();
	public int[] address_ = new int[2], address2_ = new int[2], screen_pos_ = new int[2], old_screen_pos_ = new int[2], camera_pos = new int[2];
	public int flag_, state_, stateCnt_, stateValue_, moveState_, coliState_, coliBallState_;
	public Vector routeData_ = new Vector();
	public int routeIndex_;
	public int[] cntUsePlace_ = new int[4];
	public int lastUseTenantUID_ = -1, cntUseTenant_, cntInTownWalk_, cntOutWalk_;
	public int haveObj_ = -1;                       // -1 なし, -2 救助中のキャラ
	public int[] useTenant_ = { -1, -1, -1, -1 };   // {x, y, tenantDataId, tenantUid}
	public int nonGravityCnt_, campCnt_;
	public Character2 rescueChara_, monsterBoss_, nearEnemy_;
	public float nearEnemyDis_;
	public MAA maa_;
	public MAAGroup maaGroup_;
	public int actType_, actInfo_, actNum_, monsterArmyDataId_, monsterActPolicy_;
	public int dungeonProgress_, dungeonProgressPri_, dungeonProgressEva_, dungeonChargeNum_, dungeonState_, dungeonStateCnt_, moveStopCnt_;
	public bool dungeonFrontChara;
	public int gender_, jobId_, weaponId_, weaponIdNext_, armourIdNext_, accessoryIdNext_;
	public bool chargeRoll_, chargeMiss_;
	public int chargeLoopNum_, chargeLoopMax_, chargeTime_, lastChargeFrame_;
	public int data_nockBackDamage_;
	public bool isRecoverChara_, flg_tmepBoss;
	public int[] powerBar_ = new int[6];
	public int effD_damage, effD_hitNum, effD_hitTime;
	public bool effD_miss;
	public int cancelMoveAreaCnt_, damageCnt;
	public bool isInTown_;
	public float temp_dis;
	public int notBattleStartReason;
	public Vector effect_ = new Vector(), effectMagicAddList_ = new Vector();
	public int loadUid_rescueChara_ = -1, loadUid_monsterBoss_ = -1, loadUid_maa_ = -1;
	public Vector appearAreaList = new Vector();
	public int[] moveDirectBox = { -1, -1, -1, -1 };
	public int[] nineBlock_posEva = new int[9], nineBlock_disEva = new int[9], nineBlock_eva = new int[9];
	public float[] nineBlock_dis = new float[9];
	public Vector3D nineBlock_tempPos = new Vector3D();
	public Vector vec_nearEnemy = new Vector(), vec_nearHaveObj = new Vector(), vec_nearMAA = new Vector();
	public Vector nextTenantDataList = new Vector(), nextTenantList = new Vector(), goPlaceList = new Vector();
	public int[] numGoPlace = new int[10];          // [TenantData.role_]
	public int[] temp_goalAddress = new int[2];

	/// <summary>
	/// 生成直後の初期化。objType 0=人 (dataId は CharacterData)、1=モンスター (MonsterData)
	/// </summary>
	public void Init(int objType, int uid, int dataId) {
		objType_ = objType;
		uid_ = uid;
		charaDataId_ = dataId;
		flag_ = FLG_ANIME;
		state_ = IDLE;
		if (objType == 0) {
			data.CharacterData cd = GetCharacterData();
			gender_ = cd.gender_;
			jobId_ = cd.jobId_;
			weaponId_ = weaponIdNext_ = cd.equipDataId_[0];
			armourIdNext_ = cd.equipDataId_[1];
			accessoryIdNext_ = cd.equipDataId_[3];
			bodyImg_ = cd.GetJob().GetImgId(cd);
		} else {
			data.MonsterData md = GetMonsterData();
			objSize_ = md.size_;
			bodyImg_ = 30 * md.size_ + md.sizeIndex_;
		}
	}

	/// <summary>毎フレームの思考。true で消える</summary>
	public bool Control() {
		throw new NotImplementedException("Character2.Control");
	}

	/// <summary>毎フレームの更新。true で消える</summary>
	public bool Update() {
		throw new NotImplementedException("Character2.Update");
	}

	public void Draw(Graphics g, int index) {
		throw new NotImplementedException("Character2.Draw");
	}

	public void ChangeState(int state) {
		state_ = state;
		stateCnt_ = 0;
		stateValue_ = 0;
	}

	public void ChangeMoveState(int moveState) {
		moveState_ = moveState;
	}

	public void ChangeSeb(int seb) {
		seb_ = seb;
		sebCnt_ = 0;
	}

	public int GetHpMax() {
		if (objType_ == 0) {
			return GetCharacterData().GetMaxHp();
		}
		data.MonsterData md = GetMonsterData();
		if (BitUtil.Check(md.flag_, 4)) {
			return GetDieRateBossValue(md, md.hp_, 0);
		}
		return GetDieRateValue(md, md.hp_, 0);
	}

	public bool IsHaveObject() {
		return haveObj_ != -1;
	}

	/** 戦える相手か (ダウン・退場・脱出中でない) */
	public bool IsBattleChara(Character2 c) {
		return c.state_ != 2 && c.state_ != 3 && c.state_ != 20 && c.GetHp() > 0;
	}

	/** 同じMAAで戦っている、HPが半分を切った一番弱っている味方 */
	public Character2 GetRecoverChara() {
		Character2 ret = null;
		for (int i = 0; i < apdat_.humans_.Size(); i++) {
			Character2 c = (Character2)apdat_.humans_.ElementAt(i);
			if (maa_ == null || c.maa_ != maa_ || !IsBattleChara(c) || c.GetHp() * 2 >= c.GetHpMax())
				continue;
			if (ret == null || c.GetHp() * ret.GetHpMax() < ret.GetHp() * c.GetHpMax())
				ret = c;
		}
		return ret;
	}

	/** c が address2 (細かいマス) の周り1マス以内で戦えるか */
	public bool IsInFightArea2(Character2 c, int[] address2) {
		return IsBattleChara(c) && JMath.Abs(c.address2_[0] - address2[0]) <= 1 && JMath.Abs(c.address2_[1] - address2[1]) <= 1;
	}

	/** 町の外にいるか */
	public bool IsUserOutTown() {
		return !Map.IsInTown(address_[0], address_[1]);
	}

	/** モンスターが突撃の動き (monsterChargePos_) を使っているか */
	public bool UserMonsterSpPos() {
		return objType_ == 1 && (seb_ == 3 || seb_ == 6);
	}

	public bool ChBattleStart() {
		throw new NotImplementedException("Character2.ChBattleStart");
	}

	public bool ChBattlePrepareStart() {
		throw new NotImplementedException("Character2.ChBattlePrepareStart");
	}

	public void Arrive(Tenant tenant, data.TenantData tdat) {
		throw new NotImplementedException("Character2.Arrive");
	}

	public bool ActAfterArrive(data.TenantData tdat) {
		throw new NotImplementedException("Character2.ActAfterArrive");
	}

	public bool ActAfterArriveMonster(data.TenantData tdat) {
		throw new NotImplementedException("Character2.ActAfterArriveMonster");
	}

	public bool SetGoTenant(int goMode) {
		throw new NotImplementedException("Character2.SetGoTenant");
	}

	public void SetOutWalk(int walkMode) {
		throw new NotImplementedException("Character2.SetOutWalk");
	}

	public void SetOutWalk_toPlace() {
		throw new NotImplementedException("Character2.SetOutWalk_toPlace");
	}

	public void SetOutWalkMonster() {
		throw new NotImplementedException("Character2.SetOutWalkMonster");
	}

	public void SetMoveBossAround() {
		throw new NotImplementedException("Character2.SetMoveBossAround");
	}

	/** 描くコマを返す。人: 向き・seb・コマ、モンスター: seb(呼び元で*3)+コマ */
	public int SetDrawParam(int bodyImg, int seb, int animeIndex, int cnt) {
		bodyImg_ = bodyImg;
		if (objType_ == 1) {
			return seb + animeIndex;
		}
		return (direct_ * HUMAN_ANIME.Length + seb) * 4 + animeIndex % 4;
	}

	public void Draw_human(Graphics g, int x, int y, int transFrom, bool isDisp) {
		apdat_.DrawSeb(g, x, y, apdat_.resCom_.seb[0], apdat_.resCom_.img[bodyImg_], transFrom);
	}

	public void Draw_monster(Graphics g, int x, int y, int transFrom, bool isDisp) {
		apdat_.DrawSeb(g, x, y, apdat_.resMonster_.seb[objSize_ * 4 + direct_], apdat_.resMonster_.img[bodyImg_], transFrom);
	}

	/** 武器を手元に描く。歩きは animeIndex、ほかは animeIndex2 のコマの位置 */
	public static void Draw_weapon(Graphics g, int x, int y, int direct, int seb, int weaponId, int animeIndex, int animeIndex2, bool isBack) {
		data.WeaponData wd = apdat_.weaponData_[weaponId];
		int[] off = GetWeponOffset(seb, wd.chargeType_, direct, (seb == 0 ? animeIndex : animeIndex2) % 4);
		if (off == null)
			return;
		apdat_.DrawSeb(g, x + off[0], y + off[1], apdat_.resWeapon_.seb[direct], apdat_.resWeapon_.img[wd.chargeType_], wd.icon_);
	}

	/** frame フレーム目のコマ。歩きは4コマの繰り返し */
	public static int GetAnimeIndex(int seb, int frame) {
		if (seb == 0) {
			return frame % (SEB_H_WALK_ASPEED * 4) / SEB_H_WALK_ASPEED;
		}
		for (int i = 0; i < HUMAN_ANIME[seb].Length; i++) {
			if (frame < HUMAN_ANIME[seb][i])
				return i;
		}
		return HUMAN_ANIME[seb].Length - 1;
	}

	/** 止まった絵で持たせる武器のコマ (動きの最後のコマ) */
	public static int GetWeaponAnimeIndex(int seb) {
		return AppData.ClampMax(HUMAN_ANIME[seb].Length - 1, 3);
	}

	/** 倒された数だけ強くなる。mode 0: value を強くした値, 2: 強さの星の数 */
	public static int GetDieRateValue(data.MonsterData md, int value, int mode) {
		int lv = AppData.ClampMax(md.dieCnt_total_ / 20, 4);
		if (mode == 2)
			return lv + 1;
		return value * (10 + lv) / 10;
	}

	/** ボスは倒すたびに強くなる */
	public static int GetDieRateBossValue(data.MonsterData md, int value, int mode) {
		int lv = AppData.ClampMax(md.dieCnt_total_, 4);
		if (mode == 2)
			return lv + 1;
		return value * (10 + lv * 3) / 10;
	}

	public static int GetHumanUniqueId() {
		return GetUniqueId(apdat_.humans_);
	}

	public static int GetMonsterUniqueId() {
		return GetUniqueId(apdat_.monsters_);
	}

	/** list の誰とも重ならない uid (最大+1) */
	static int GetUniqueId(Vector list) {
		int uid = 0;
		for (int i = 0; i < list.Size(); i++) {
			Character2 c = (Character2)list.ElementAt(i);
			if (c.uid_ >= uid)
				uid = c.uid_ + 1;
		}
		return uid;
	}

	/** 町のモンスターランク以下のボスでないモンスターから選ぶ */
	public static int GetAppearMonsterDataId() {
		return GetAppearMonsterDataId(udat_.monsterRank_);
	}

	/** クエストの出現ランク以下から選ぶ。最後の1体はボスクエストならボス */
	public static int GetAppearMonsterDataId_Quest(data.QuestData qd, bool isBoss) {
		if (isBoss && BitUtil.Check(qd.flag_, 2) && qd.monster_bossData_ != -1)
			return qd.monster_bossData_;
		return GetAppearMonsterDataId(qd.appearRank_);
	}

	static int GetAppearMonsterDataId(int rank) {
		data.MonsterData[] mds = apdat_.monsterData_;
		int num = 0;
		for (int i = 0; i < mds.Length; i++) {
			if (mds[i].monsterRank_ >= 0 && mds[i].monsterRank_ <= rank)
				num++;
		}
		int r = GameUtil.Random(num);
		for (int i = 0; i < mds.Length; i++) {
			if (mds[i].monsterRank_ < 0 || mds[i].monsterRank_ > rank)
				continue;
			if (r == 0)
				return mds[i].id_;
			r--;
		}
		return 0;
	}
}
}
