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
	public const int EFF_LVUP_TIME = 48;
	public const int APPEAR_TIME = 30;              // モンスターの出現演出
	public const int EXIT_TIME = 30;                // 退場 (state 3) から消えるまで
	public const int USE_TIME = 60, USE_TIME_LONG = 200;  // 施設の中にいる時間 (酒場・宿屋は長い)
	public const int OUTWALK_TIME = 900;            // 町の外をさまよう時間
	public const int BATTLEEND_TIME = 30;           // 戦闘終了・戦えないときの間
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
	public int data_knockBackDamage_;
	public bool isRecoverChara_, flg_tempBoss;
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

	/// <summary>毎フレームの思考 (スクリプトと状態ごとの行動)。true で消える (町を出た)</summary>
	public bool Control() {
		stateCnt_++;
		old_pos.Set(pos_);
		if (Script())
			return true;
		if (objType_ == 1) {
			if (state_ == 8 && stateCnt_ >= APPEAR_TIME) {	// 出現し終わった: その場で構える
				ChangeState(IDLE);
				actType_ = 0;
			} else if (state_ == IDLE) {
				cntOutWalk_++;
				if (Proc_monsterAct() && (maa_ == null || maa_.state_ != MAA.STATE_QUEST)) {	// 時間切れで引き上げる (討伐の群れは倒されるまで残る)
					ChangeState(3);
				} else if (state_ == IDLE && script_.Size() == 0) {
					AddCommandOutWalkMonster();
				}
			} else if (state_ == 1) {
				Proc_battle();
			} else if (state_ == 10 && stateCnt_ >= BATTLEEND_TIME) {
				ChangeState(IDLE);
			}
			return false;
		}
		if (state_ == IDLE) {	// 道順に沿って歩く
			return Proc_moveRoute();
		} else if (state_ == 5) {	// 町の外 (歩くのはスクリプト)
			cntOutWalk_++;
			if (ChBattlePrepareStart())
				ChangeState(18);
		} else if (state_ == 18) {	// 戦闘準備: 戦えなければ少しして歩き直す
			if (ChBattleStart()) {
				ChangeState(1);
			} else if (stateCnt_ >= BATTLEEND_TIME) {
				EndBattle();
			}
		} else if (state_ == 1) {
			Proc_battle();
		} else if (state_ == 10 && stateCnt_ >= BATTLEEND_TIME) {	// 戦闘終了
			EndBattle();
		} else if (state_ == 2 && stateCnt_ >= DOWN_TIME) {	// ダウンから起きて帰る
			SetHp(AppData.ClampMin(GetHp(), GetHpMax() / 4));
			GoHome();
		}
		return false;
	}

	/** 戦闘中: 一番近い敵を狙う (いなければ戦闘終了)。突撃・魔法の最中は次を決めない */
	void Proc_battle() {
		nearEnemy_ = GetNearEnemy2();
		if (nearEnemy_ == null) {
			ChangeState(10);
			return;
		}
		nearEnemyDis_ = nearEnemy_.temp_dis;
		if (!IsCharging())
			Proc_battleAct();
	}

	/** 戦闘のあと: 帰る途中か、弱ったクエストの一行なら帰る。弱っていれば宿屋へ (なければ SCR_GOTENANT が帰す)、ほかは町の外を歩き直す */
	void EndBattle() {
		maa_ = null;
		maaGroup_ = null;
		flag_ = BitUtil.Off(flag_, FLG_BATTLEINGROUP);
		bool weak = GetHp() * 3 < GetHpMax();
		if (BitUtil.Check(flag_, FLG_GOHOME) || weak && BitUtil.Check(GetCharacterData().flag_, 2)) {
			GoHome();
			return;
		}
		ClearScript();
		ResetRouteData();
		if (weak) {
			AddCommandGoTenant(4);
			return;
		}
		ChangeState(5);
		AddCommandOutWalk(0);
	}

	/// <summary>毎フレームの更新 (位置・向き・アニメ・エフェクト)。true で消える (退場し終わった)</summary>
	public bool Update() {
		UpdateEffect();
		UpdateEffDamage();
		Update_powerBar();
		if (objType_ == 0)
			Proc_spOnMapchip2();
		Camera.ConvertGlobalToAddress(pos_, address_);
		Camera.ConvertGlobalToAddress2(pos_, address2_);
		old_screen_pos_[0] = screen_pos_[0];
		old_screen_pos_[1] = screen_pos_[1];
		Camera.ConvertGlobalToScreen(pos_, screen_pos_);
		Camera.ConvertScreenToCamera(screen_pos_, camera_pos);
		shadowPos_.Set(pos_.x_, 0, pos_.z_);
		isInTown_ = Map.IsInTown(address_[0], address_[1]);
		if (screen_pos_[0] != old_screen_pos_[0] || screen_pos_[1] != old_screen_pos_[1])
			direct_ = GetDirect(old_screen_pos_, screen_pos_);
		if (BitUtil.Check(flag_, FLG_ANIME))
			sebCnt_++;
		animeIndex_ = objType_ == 0 ? GetAnimeIndex(seb_, sebCnt_) : sebCnt_ / SEB_H_WALK_MONSTER_SPEED[objSize_] % 3;
		return state_ == 3 && stateCnt_ >= EXIT_TIME;
	}

	/// <summary>体・武器・HPバー・エフェクトを描く (施設の中では体を描かない)</summary>
	public void Draw(Graphics g, int index) {
		Camera.ConvertGlobalToCamera(pos_, camera_pos);
		int x = camera_pos[0], y = camera_pos[1];
		if (BitUtil.Check(flag_, 32) || BitUtil.Check(flag_, FLG_DISPOFF)) {
			DrawEffect(g, x, y);	// 施設の中: 代金などのエフェクトだけ
			return;
		}
		if (!GameUtil.ChRectHitRect(x - 30, y - 60, 60, 70, form.GameForm.VIEW_X, form.GameForm.VIEW_Y, form.GameForm.VIEW_W, form.GameForm.VIEW_H, false))
			return;
		if (objType_ == 0) {
			int transFrom = SetDrawParam(bodyImg_, seb_, animeIndex_, sebCnt_);
			Draw_weapon(g, x, y, direct_, seb_, weaponId_, animeIndex_, GetWeaponAnimeIndex(seb_), false);
			Draw_human(g, x, y, transFrom, true);
		} else {
			Draw_monster(g, x, y, SetDrawParam(bodyImg_, seb_ * 3, animeIndex_, sebCnt_), true);
		}
		if (objType_ == 1 || state_ == 1 || powerBar_[4] == 1)
			Draw_powerBar(g, x, y);
		DrawEffDamage(g, x, y - 20, objType_);
		DrawEffect(g, x, y);
		if (bririlin.common.cfg.Config.DEBUG_CMD) {
			Draw_stateInfo(g, x, y);
			Draw_actInfo(g, x, y - 16);
		}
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

	/** 戦闘を始めるか (人は町の外で、体力が 1/3 以上、荷物なし: 理由は notBattleStartReason)。相手の出現域 (MAA) で戦う */
	public bool ChBattleStart() {
		notBattleStartReason = objType_ == 1 ? 0 : isInTown_ ? 1 : GetHp() * 3 < GetHpMax() ? 2 : IsHaveObject() ? 3 : 0;
		Character2 enemy = notBattleStartReason == 0 ? GetNearBattleEnemy() : null;
		if (enemy == null)
			return false;
		if (objType_ == 0)
			SetMAA(enemy.maa_);
		flag_ = BitUtil.Off(flag_, FLG_BATTLEINGROUP);	// 組は Proc_battleAct が作り直す
		maaGroup_ = null;
		ClearScript();
		ResetRouteData();
		return true;
	}

	/** 戦える敵が近くにいるか (人は町の外で、帰る途中でないとき) */
	public bool ChBattlePrepareStart() {
		if (objType_ == 0 && (isInTown_ || BitUtil.Check(flag_, FLG_GOHOME)))
			return false;
		return GetNearBattleEnemy() != null;
	}

	/** 周り2マスの町の外にいる戦える敵: 人からは出現域 (MAA) のあるモンスター、モンスターからは同じ出現域で戦う人 */
	Character2 GetNearBattleEnemy() {
		Vector enemies = objType_ == 0 ? apdat_.monsters_ : apdat_.humans_;
		for (int i = 0; i < enemies.Size(); i++) {
			Character2 c = (Character2)enemies.ElementAt(i);
			if (!c.isInTown_ && c.maa_ != null && (objType_ == 0 || c.maa_ == maa_) && IsBattleChara(c) && GetAddressDis(address_, c.address_) <= 2)
				return c;
		}
		return null;
	}

	/** 着いた施設を覚える。店なら買う品を決める (並んでいる state_ 1 の品から) */
	public void Arrive(Tenant tenant, data.TenantData tdat) {
		lastUseTenantUID_ = tenant.uid_;
		cntUseTenant_++;
		ChangeSeb(0);
		if (tdat.role_ != 1)
			return;
		if (tdat.distinctionIndex_ == 1) {
			for (int i = 0; i < apdat_.weaponData_.Length; i++) {
				data.WeaponData wd = apdat_.weaponData_[i];
				if (wd.state_ == 1 && wd.chargeType_ == GetWeaponData().chargeType_ && wd.eq_param_[1] > apdat_.weaponData_[weaponIdNext_].eq_param_[1])
					weaponIdNext_ = i;
			}
		} else if (tdat.distinctionIndex_ == 4) {
			for (int i = 0; i < apdat_.armourData_.Length; i++) {
				if (apdat_.armourData_[i].state_ == 1 && (armourIdNext_ == -1 || apdat_.armourData_[i].eq_param_[2] > apdat_.armourData_[armourIdNext_].eq_param_[2]))
					armourIdNext_ = i;
			}
		} else if (tdat.distinctionIndex_ == 5) {
			for (int i = 0; i < apdat_.accessoryData_.Length; i++) {
				if (apdat_.accessoryData_[i].state_ == 1 && accessoryIdNext_ == -1)
					accessoryIdNext_ = i;
			}
		}
	}

	/** 施設に着いたあとの行動を積む。true で消える */
	public bool ActAfterArrive(data.TenantData tdat) {
		if (tdat.role_ == 3) {	// 家・街の入口: 町を出る
			if (ArriveEntrance(address_)) {
				Map.GetGlobalPosFromAddress(address_, temp_gpos);
				AddCommandMoveGoalPos((int)temp_gpos.x_, (int)temp_gpos.z_ - 50);
			}
			AddCommandReturnTown();
			return false;
		}
		if (tdat.role_ == 4) {	// 門: 町の外へ
			cntUsePlace_[1]++;
			cntOutWalk_ = 0;
			AddCommandGoTenant(6);
			return false;
		}
		if (tdat.role_ == 1) {
			cntUsePlace_[0]++;
		} else if (tdat.role_ == 2) {
			cntUsePlace_[2]++;
		} else if (tdat.role_ == 6 || tdat.role_ == 7) {
			cntUsePlace_[3]++;
		}
		// 施設の中に入る (描かない)。代金 (店では替える装備の値段も) は街の収入
		Tenant t = apdat_.mapchip_[useTenant_[1]][useTenant_[0]].GetTenant();
		int price = tdat.GetTenantParamAndBonus(0, t) + GetNextEquipPrice(tdat);
		if (price > 0) {
			apdat_.AddMoney(price, 0);
			t.RecordAddMoney(price);
			AddEffectMoneyUp(screen_pos_[0], screen_pos_[1] - 30, price, 0);
		}
		flag_ = BitUtil.On(flag_, 33);
		ChangeState(4);
		AddCommandTenantUse();
		if (tdat.role_ == 2) {	// 宿屋: 終わりの INN_RECOVERTIME で体力が戻る (Tenant が常駐者を描く)
			AddCommandWait(USE_TIME_LONG - data.TenantData.INN_RECOVERTIME);
			AddCommandRecoverEffect(GetHpMax() - GetHp());
		}
		if (tdat.role_ != 5) {	// ダンジョンは Tenant.Update が外に出す
			AddCommandWait(tdat.role_ == 2 ? data.TenantData.INN_RECOVERTIME : USE_TIME);
			AddCommandFinishTenantUse();
		}
		return false;
	}

	/** 店で替える装備の値段 (Arrive が選んだものが今のと違うとき)。Proc_finishTenantUse が替える */
	int GetNextEquipPrice(data.TenantData tdat) {
		data.CharacterData cd = GetCharacterData();
		if (tdat.distinctionIndex_ == 1 && weaponIdNext_ != weaponId_)
			return apdat_.weaponData_[weaponIdNext_].price_;
		if (tdat.distinctionIndex_ == 4 && armourIdNext_ != -1 && armourIdNext_ != cd.equipDataId_[apdat_.armourData_[armourIdNext_].type_ == 2 ? 1 : 2])
			return apdat_.armourData_[armourIdNext_].price_;
		if (tdat.distinctionIndex_ == 5 && accessoryIdNext_ != -1 && accessoryIdNext_ != cd.equipDataId_[3])
			return apdat_.accessoryData_[accessoryIdNext_].price_;
		return 0;
	}

	/** モンスターが施設に着いた: 少し居座って町中をうろつき続ける。true で消える */
	public bool ActAfterArriveMonster(data.TenantData tdat) {
		AddCommandWait(USE_TIME);
		ChangeState(17);
		AddCommandGoTenant(7);
		return false;
	}

	/** 行き先を決めて道順を作る (goMode 0 街の施設, 5 帰る, 6 町の外, 7 町中)。false で行き先なし */
	public bool SetGoTenant(int goMode) {
		if (!Map.IsInMap(address_[0], address_[1]))
			return false;
		Mapchip start = apdat_.mapchip_[address_[1]][address_[0]];
		RouteSearch rs = RouteSearch.GetInstance();
		Mapchip goal = DecideNextPoint(rs.RouteSearchMain(this, start, goMode, int.MaxValue), goMode);
		if (goal == null || goal == start || !rs.SetRouteData(this, start, goal)) {
			ResetRouteData();
			return false;
		}
		SetRouteEndCompact(0);
		SetCharaUseTenantData(goal);
		return true;
	}

	/** 町の外をさまよう: 隣の空いた草地へ歩いてひと休み。時間が来たら帰る */
	public void SetOutWalk(int walkMode) {
		ChangeState(5);
		if (cntOutWalk_ >= OUTWALK_TIME) {
			GoHome();
			return;
		}
		int[] d = GameUtil.DIRECT[GameUtil.Random(GameUtil.DIRECT.Length)];
		int x = address_[0] + d[0], y = address_[1] + d[1];
		Quest quest = udat_.selectQuest_;
		if (quest != null && quest.maa_ != null && BitUtil.Check(GetCharacterData().flag_, 2)) {	// 討伐の一行は群れのところへ戻る
			x = quest.address_[0];
			y = quest.address_[1];
			cntOutWalk_ = 0;
		}
		if (Map.IsInMap(x, y) && !Map.IsInTownFence(x, y) && apdat_.mapchip_[y][x].state_ == Mapchip.STATE_PLAIN && !IsHumanAt(x, y))
			AddCommandMoveGoalPos(x * 100 + 20 + GameUtil.Random(60), y * 100 + 20 + GameUtil.Random(60));
		AddCommandWait(30 + GameUtil.Random(60));
		AddCommandOutWalk(walkMode);
	}

	/** 町の外の行き先 (大砲・草地) へ向かう。なければ帰る */
	public void SetOutWalk_toPlace() {
		if (!SetGoTenant(6))
			GoHome();
	}

	/** モンスターが出現域 (MAA) の中をうろつく */
	public void SetOutWalkMonster() {
		int[] c = maa_ != null ? maa_.address_ : address_;
		int x = c[0] - 1 + GameUtil.Random(3), y = c[1] - 1 + GameUtil.Random(3);
		if (Map.IsInMap(x, y) && !Map.IsInTownFence(x, y))
			AddCommandMoveGoalPos(x * 100 + 20 + GameUtil.Random(60), y * 100 + 20 + GameUtil.Random(60));
		AddCommandWait(30 + GameUtil.Random(90));
	}

	/** ボスの群れ: ボスの周りを走り回る */
	public void SetMoveBossAround() {
		Vector3D p = monsterBoss_ != null ? monsterBoss_.pos_ : pos_;
		AddCommandMoveGoalPos((int)p.x_ - 80 + GameUtil.Random(160), (int)p.z_ - 80 + GameUtil.Random(160));
		AddCommandMonsterBossAround();
	}

	bool IsHumanAt(int x, int y) {
		for (int i = 0; i < apdat_.humans_.Size(); i++) {
			Character2 c = (Character2)apdat_.humans_.ElementAt(i);
			if (c != this && c.address_[0] == x && c.address_[1] == y)
				return true;
		}
		return false;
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
		int[] off = GetWeaponOffset(seb, wd.chargeType_, direct, (seb == 0 ? animeIndex : animeIndex2) % 4);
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
		if ((isBoss && BitUtil.Check(qd.flag_, 2) || BitUtil.Check(qd.flag_, 4)) && qd.monster_bossData_ != -1)
			return qd.monster_bossData_;
		return GetAppearMonsterDataId(qd.appearRank_);
	}

	static int GetAppearMonsterDataId(int rank) {
		data.MonsterData[] mds = apdat_.monsterData_;
		int candidateNum = 0;
		for (int i = 0; i < mds.Length; i++) {
			if (mds[i].monsterRank_ >= 0 && mds[i].monsterRank_ <= rank)
				candidateNum++;
		}
		int r = GameUtil.Random(candidateNum);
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
