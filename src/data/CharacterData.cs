using java.io;
using java.util;
using bririlin.unity.util;
using game;
using main;
using form;

namespace data
{
	/// <summary>
	/// 冒険者のデータ (街に来る人の記録)
	/// </summary>
	public class CharacterData
	{
		public static readonly string[] BP_NAME = { "体力", "腕力", "器用", "知力", "素早さ", "運" };
		public static readonly string[] EP_NAME = { "HP", "攻撃力", "防御力", "魔力" };
		public static readonly string[] EQUIP_NAME = { "武器", "鎧", "盾・帽子", "装飾品" };
		public static readonly string[] MAGIC_NAME = { "炎の魔法", "氷の魔法", "雷の魔法", "回復魔法" };
		public static readonly string[] MAGIC_NUM_EXPLAIN2 = {
			"魔法を覚えていません", "魔法を1つ覚えています", "魔法を2つ覚えています", "魔法を3つ覚えています", "すべての魔法を覚えています",
		};
		public static readonly string[] GENDER_STR = { "男", "女" };
		public static readonly string[] INIT_NAME = { "アレン", "アリス" };
		// プレゼント画面のページ (武器, 鎧, 盾・帽子, 装飾品, アイテム) の見出し
		public static readonly int[] PRESENT_ICON = { 1, 2, 3, 4, 0 };
		public static readonly int[] PRESENT_ICON_W = { 24, 24, 24, 36, 48 };
		public static readonly int[] PRESENT_ICON_W_EN = { 42, 36, 36, 60, 30 };
		// 経験値ストックの演出 (フレーム)
		public const int STOCKEXP_WAIT = 10;
		public const int STOCKEXP_CNTANIME = 20;
		public const int STOCKEXP_EXPTIME = 40;
		public const int STOCKEXP_ENDTIME = 48;
		public const int APPEAR_TEST = 0;	// 1 剣士だけ, 2 魔法使いだけ出す (試験用)
		const int LV_MAX = 10;

		public static Vector nightList_ = new Vector();
		public static Vector magicList_ = new Vector();
		// 表示用の能力比較 [0 がんばり, 1 装備変更][0 前, 1 後, 2 差][EP]
		public static int[][][] charaEquipParam = {
			new int[][] { new int[4], new int[4], new int[4] },
			new int[][] { new int[4], new int[4], new int[4] },
		};
		// 転職の能力比較 [0 今, 1 転職後, 2 差][BP]
		public static int[][] charaJobParam = { new int[6], new int[6], new int[6] };

		public int id_;
		string name_;
		public int gender_;				// 0 男, 1 女
		public int jobId_;
		public int[] lv_;				// [職業]
		public int[][] initLv_;			// {職業, Lv}
		public int[] jobChangeNum_;		// [職業] 転職した回数
		public int exp_;
		int[] tUseValue_;				// 施設や熟練で上がった能力値
		public int[] baseParam_;		// BP_NAME 順
		public int[] equipParam_;		// EP_NAME 順 (装備込み)
		public int[] equipDataId_;		// {武器, 防具1, 防具2, 装飾品} -1 なし
		public bool[] magic_;			// MAGIC_NAME 順
		public bool[] magicLearn_;		// アイテムで覚えた魔法
		public int[] myHouse_;			// {x, y, 0 なし/1 あり/2 購入済み}
		public int niconicoValue_;
		public int putUp_;
		public int medalNum_;
		public int contribute_;
		public int needMyHomeHeart_;
		public int needMyHomeCost_;
		public int questJoinCost_;
		public int flag_;				// 2 クエスト参加中, 4 マイホーム希望, 8 最初に来る人
		public int state_;				// 0 未発見, 1 発見
		public int rank_;				// 街がこのランクになると見つかる (0 最初から)
		public bool new_;
		public int townOutMonth_;
		public int comeBackMonth_;
		public int monsterMoney_;
		public int taxMoney_;
		public int[] year_record_;		// {倒した数, 街ポイント, お金}
		public int stockExp_, stockExpCnt_;
		public bool stockExpLvUp_;
		public int monsterDieNum_, monsterDieExp_;
		public int quest_downNum_, quest_knockOutNum_;
		// 台本 (AppData.ExecuteScript): 1行 "命令\t値" (talk 話す, money 街のお金, flag フラグ; <0> は名前)
		public string execsScript_;		// マイホーム完成時の台本
		public string execsScriptHope_;	// マイホーム希望時の台本
		int[] initEquip_;
		int initFlag_;

		public CharacterData(int id, string name, int gender, int jobId, int[][] initLv, int[] equip, int flag, int rank,
			int questJoinCost, int needMyHomeHeart, int needMyHomeCost, string scriptHope, string script)
		{
			id_ = id;
			name_ = name;
			gender_ = gender;
			jobId_ = jobId;
			initLv_ = initLv;
			initEquip_ = equip;
			initFlag_ = flag;
			rank_ = rank;
			questJoinCost_ = questJoinCost;
			needMyHomeHeart_ = needMyHomeHeart;
			needMyHomeCost_ = needMyHomeCost;
			execsScript_ = script;
			execsScriptHope_ = scriptHope;
			baseParam_ = new int[BP_NAME.Length];
			equipParam_ = new int[EP_NAME.Length];
			magic_ = new bool[MAGIC_NAME.Length];
			NewGame();
		}

		// 全冒険者を新規ゲームの状態で作る
		public static CharacterData[] CreateAll()
		{
			return new CharacterData[] {
				// 名前 性別 職業 Lv{職業, Lv} 装備{武器, 防具1, 防具2, 装飾品} ﾌﾗｸﾞ 街ﾗﾝｸ 参加費 家を欲しがるﾆｺﾆｺ 家の費用 / 希望時・完成時の台本
				new CharacterData(0, INIT_NAME[0], 0, 0, new int[][] { new int[] {0, 1} }, new int[] {0, -1, -1, -1}, 8, 0, 50, 30, 2000,
					"talk\tこの街が気に入りました!<br>ここに住めたらなあ…\nflag\t4",
					"talk\tマイホームができた!<br>ありがとうございます!\nmoney\t200\nflag\t-4"),
				new CharacterData(1, "ボルド", 0, 1, new int[][] { new int[] {1, 3} }, new int[] {1, -1, -1, -1}, 0, 0, 80, 40, 2500,
					"talk\tこの街に腰を落ち着けたいな。\nflag\t4",
					"talk\t立派な家だ!<br>お礼に稼ぎを少し置いていくぜ。\nmoney\t300\nflag\t-4"),
				new CharacterData(2, "マリナ", 1, 2, new int[][] { new int[] {2, 2} }, new int[] {2, -1, -1, -1}, 0, 0, 80, 40, 2500,
					"talk\tこの街に住んでみたいです。\nflag\t4",
					"talk\t素敵なお家!<br>大事に住みますね。\nmoney\t250\nflag\t-4"),
				new CharacterData(3, "セシル", 1, 3, new int[][] { new int[] {3, 2}, new int[] {0, 3} }, new int[] {0, -1, -1, -1}, 0, 1, 100, 50, 3000,
					"talk\t街に家があったら<br>もっとがんばれるのに…\nflag\t4",
					"talk\tわたしの家…!<br>これからもがんばります!\nmoney\t300\nflag\t-4"),
				new CharacterData(4, "ジーク", 0, 4, new int[][] { new int[] {4, 4} }, new int[] {1, -1, -1, -1}, 0, 2, 120, 50, 3000,
					"talk\tそろそろ旅も終わりにするか。\nflag\t4",
					"talk\t悪くない家だ。<br>この街を守ってやろう。\nmoney\t400\nflag\t-4"),
				new CharacterData(5, "リリィ", 1, 2, new int[][] { new int[] {2, 5} }, new int[] {2, -1, -1, -1}, 0, 3, 150, 60, 3500,
					"talk\tこの街のお家に住みたいな。\nflag\t4",
					"talk\tやったー!<br>今日からここがおうち!\nmoney\t350\nflag\t-4"),
				new CharacterData(6, "ゴードン", 0, 6, new int[][] { new int[] {6, 3}, new int[] {1, 2} }, new int[] {1, -1, -1, -1}, 0, 4, 150, 60, 3500,
					"talk\tわしもこの街に住みたいのう。\nflag\t4",
					"talk\tありがたい!<br>この家で腰を落ち着けるぞ。\nmoney\t500\nflag\t-4"),
				new CharacterData(7, "ソフィア", 1, 3, new int[][] { new int[] {3, 6} }, new int[] {0, -1, -1, -1}, 0, 5, 200, 70, 4000,
					"talk\tこの街で暮らしてみたいわ。\nflag\t4",
					"talk\t素晴らしいお家ね!<br>ささやかですがお礼です。\nmoney\t600\nflag\t-4"),
			};
		}

		// 遊ぶ間に変わる値を新規ゲームの状態に戻す
		public void NewGame()
		{
			jobId_ = initLv_[0][0];	// 最初の職業
			lv_ = new int[JobData.NUM];
			jobChangeNum_ = new int[JobData.NUM];
			for (int i = 0; i < lv_.Length; i++)
			{
				lv_[i] = 1;
			}
			for (int i = 0; i < initLv_.Length; i++)
			{
				lv_[initLv_[i][0]] = initLv_[i][1];
			}
			exp_ = 0;
			tUseValue_ = new int[BP_NAME.Length];
			equipDataId_ = (int[])initEquip_.Clone();
			magicLearn_ = new bool[MAGIC_NAME.Length];
			myHouse_ = new int[3];
			year_record_ = new int[3];
			niconicoValue_ = putUp_ = medalNum_ = contribute_ = 0;
			flag_ = initFlag_;
			state_ = rank_ == 0 ? 1 : 0;
			new_ = false;
			townOutMonth_ = comeBackMonth_ = monsterMoney_ = taxMoney_ = 0;
			stockExp_ = stockExpCnt_ = 0;
			stockExpLvUp_ = false;
			InitStockMonsterExp();
			InitQuestParam();
		}

		public string GetName()
		{
			return name_;
		}

		public void SetName(string name)
		{
			name_ = name;
		}

		public JobData GetJob()
		{
			return AppData.GetInstance().jobData_[jobId_];
		}

		public int GetLv()
		{
			return lv_[jobId_];
		}

		public int GetMaxHp()
		{
			return equipParam_[0];
		}

		public WeaponData GetWeapon()
		{
			return AppData.GetInstance().weaponData_[equipDataId_[0]];
		}

		public ArmourData[] GetArmour()
		{
			ArmourData[] armours = AppData.GetInstance().armourData_;
			return new ArmourData[] {
				equipDataId_[1] == -1 ? null : armours[equipDataId_[1]],
				equipDataId_[2] == -1 ? null : armours[equipDataId_[2]],
			};
		}

		public AccessoryData GetAccessory()
		{
			return equipDataId_[3] == -1 ? null : AppData.GetInstance().accessoryData_[equipDataId_[3]];
		}

		public void ChangeState(int state)
		{
			state_ = state;
			new_ = true;
		}

		public static void SetJob(CharacterData cd, int jobId)
		{
			cd.jobId_ = jobId;
		}

		// Lv を1上げるのに要る経験値
		public static int GetNextLvUpExp(int lv, JobData job)
		{
			return 30 + (lv - 1) * (lv - 1) * 5;
		}

		// 職業と Lv から能力値を出す
		int[] CalBaseParam(JobData job)
		{
			int[] param = new int[BP_NAME.Length];
			for (int i = 0; i < param.Length; i++)
			{
				param[i] = job.param_[i] * (lv_[job.id_] + 9) / 10 + tUseValue_[i];
			}
			return param;
		}

		// 能力値と装備から HP, 攻撃力, 防御力, 魔力を出す
		int[] CalEquipParam(int[] equipIds)
		{
			AppData apdat = AppData.GetInstance();
			int[] param = { baseParam_[0] * 2, baseParam_[1], baseParam_[4], baseParam_[3] };
			for (int i = 0; i < param.Length; i++)
			{
				param[i] += apdat.weaponData_[equipIds[0]].eq_param_[i];
				for (int j = 1; j <= 2; j++)
				{
					if (equipIds[j] != -1)
					{
						param[i] += apdat.armourData_[equipIds[j]].eq_param_[i];
					}
				}
				if (equipIds[3] != -1)
				{
					param[i] += apdat.accessoryData_[equipIds[3]].eq_param_[i];
				}
			}
			return param;
		}

		public void UpdateBattleParam()
		{
			baseParam_ = CalBaseParam(GetJob());
			equipParam_ = CalEquipParam(equipDataId_);
			JobData[] jobs = AppData.GetInstance().jobData_;
			for (int i = 0; i < magic_.Length; i++)
			{
				magic_[i] = magicLearn_[i];
			}
			// 魔法の職業に就いているか熟練していれば、その属性の魔法が使える
			for (int i = 0; i < jobs.Length; i++)
			{
				if (jobs[i].masterBonusType_ >= 10 && (i == jobId_ || lv_[i] >= LV_MAX))
				{
					magic_[jobs[i].masterBonusType_ % 10] = true;
				}
			}
		}

		public static void SetCharaJobParam(CharacterData cd, JobData job)
		{
			charaJobParam[0] = cd.CalBaseParam(cd.GetJob());
			charaJobParam[1] = cd.CalBaseParam(job);
			for (int i = 0; i < charaJobParam[2].Length; i++)
			{
				charaJobParam[2][i] = charaJobParam[1][i] - charaJobParam[0][i];
			}
		}

		public static void SetCharaEquipParam(CharacterData cd, int[] before, int[] after)
		{
			int[][] p = charaEquipParam[1];
			p[0] = cd.CalEquipParam(before);
			p[1] = cd.CalEquipParam(after);
			for (int i = 0; i < p[2].Length; i++)
			{
				p[2][i] = p[1][i] - p[0][i];
			}
		}

		// 能力値を上げるアイテム (type3_ が BP 番号) を贈られた
		public static void SetCharaPresentItemParam(CharacterData cd, ItemData item)
		{
			cd.AddTUseValue(item.type3_, 1 + item.rankQuest_);
		}

		public static void SetWeapon(Character2 chara, CharacterData cd, int weaponId)
		{
			cd.equipDataId_[0] = weaponId;
			if (chara != null)
			{
				chara.weaponId_ = weaponId;
			}
			cd.UpdateBattleParam();
		}

		// index 1,2 防具, 3 装飾品
		public static void SetArmour(Character2 chara, CharacterData cd, int index, int id)
		{
			cd.equipDataId_[index] = id;
			cd.UpdateBattleParam();
		}

		public void AddTUseValue(int type, int value)
		{
			tUseValue_[type] += value;
			UpdateBattleParam();
		}

		public void AddYearRecordPoint(int kind, int value)
		{
			year_record_[kind] += value;
		}

		// 施設を使って満足した
		public static void AddNicoNicoValue(TenantData tdat, Character2 chara, bool silent, Tenant tenant)
		{
			chara.GetCharacterData().niconicoValue_++;
			if (!silent)
			{
				chara.AddEffectNicoNico(0, 0);
			}
		}

		// 勲章授与式の貢献度
		public static void SetContributeParam()
		{
			CharacterData[] charas = AppData.GetInstance().characterData_;
			for (int i = 0; i < charas.Length; i++)
			{
				charas[i].contribute_ = charas[i].year_record_[1] + charas[i].putUp_;
			}
		}

		public void InitQuestParam()
		{
			quest_downNum_ = 0;
			quest_knockOutNum_ = 0;
		}

		public void InitStockMonsterExp()
		{
			monsterDieNum_ = 0;
			monsterDieExp_ = 0;
		}

		public void StockMonsterExp(MonsterData md)
		{
			monsterDieNum_++;
			monsterDieExp_ += md.GetExp();
		}

		// 経験値を入れる (表示は Character2 の演出が wait 後に stockExp_ を見せる)
		public void StockExp(int wait, int exp)
		{
			stockExp_ = exp;
			stockExpCnt_ = 0;
			stockExpLvUp_ = false;
			exp_ += exp;
			while (GetLv() < LV_MAX && exp_ >= GetNextLvUpExp(GetLv(), GetJob()))
			{
				exp_ -= GetNextLvUpExp(GetLv(), GetJob());
				lv_[jobId_]++;
				stockExpLvUp_ = true;
			}
			if (stockExpLvUp_)
			{
				UpdateBattleParam();
				if (GetLv() == LV_MAX)
				{
					// 職業をきわめた: ジョブ熟練の画面 (熟練ボーナスと転職)
					SubForm form = new SubForm(SubForm.TYPE_CHARA_LVMAX);
					form.charaData_ = this;
					AppData.GetInstance().Push(form);
				}
			}
		}

		// ダンジョンで何回攻撃を受けられるか
		public void SetDungeonChargeNum(Character2 chara)
		{
			chara.dungeonChargeNum_ = GameUtil.RateConvert(equipParam_[2], 0, 200, 3, 10, true);
		}

		// クエストへ向かうとき、やる気があればオーラをまとう
		public static void Aura_chStart(int kind, Character2 chara)
		{
			if (GameUtil.Random(100) < 20 + chara.GetCharacterData().putUp_)
			{
				chara.flag_ = BitUtil.On(chara.flag_, Character2.FLG_AURA);
			}
		}

		// オーラの効果: kind 0 与えるダメージ, 1 連続攻撃の回数, 2 受けるダメージ
		public static int Aura_getEffect(int kind, int value, Character2 chara)
		{
			if (chara == null || !BitUtil.Check(chara.flag_, Character2.FLG_AURA))
			{
				return value;
			}
			if (kind == 0)
			{
				return value * 3 / 2;
			}
			return kind == 1 ? value + 1 : value / 2;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteString(os, name_);
			StreamUtil.WriteShort(os, (short)gender_);
			StreamUtil.WriteShort(os, (short)jobId_);
			StreamUtil.WriteShort(os, (short)lv_.Length);
			for (int i = 0; i < lv_.Length; i++)
			{
				StreamUtil.WriteShort(os, (short)lv_[i]);
				StreamUtil.WriteShort(os, (short)jobChangeNum_[i]);
			}
			StreamUtil.WriteInt(os, exp_);
			for (int i = 0; i < tUseValue_.Length; i++)
			{
				StreamUtil.WriteInt(os, tUseValue_[i]);
			}
			for (int i = 0; i < equipDataId_.Length; i++)
			{
				StreamUtil.WriteShort(os, (short)equipDataId_[i]);
			}
			for (int i = 0; i < magicLearn_.Length; i++)
			{
				StreamUtil.WriteBoolean(os, magicLearn_[i]);
			}
			for (int i = 0; i < myHouse_.Length; i++)
			{
				StreamUtil.WriteShort(os, (short)myHouse_[i]);
			}
			for (int i = 0; i < year_record_.Length; i++)
			{
				StreamUtil.WriteInt(os, year_record_[i]);
			}
			StreamUtil.WriteInt(os, niconicoValue_);
			StreamUtil.WriteInt(os, putUp_);
			StreamUtil.WriteInt(os, medalNum_);
			StreamUtil.WriteInt(os, flag_);
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteBoolean(os, new_);
			StreamUtil.WriteShort(os, (short)townOutMonth_);
			StreamUtil.WriteShort(os, (short)comeBackMonth_);
			StreamUtil.WriteInt(os, monsterMoney_);
			StreamUtil.WriteInt(os, taxMoney_);
			StreamUtil.WriteShort(os, (short)quest_downNum_);
			StreamUtil.WriteShort(os, (short)quest_knockOutNum_);
		}

		public void Deserialize(InputStream stream)
		{
			name_ = StreamUtil.ReadString(stream);
			gender_ = StreamUtil.ReadShort(stream);
			jobId_ = StreamUtil.ReadShort(stream);
			int jobs = StreamUtil.ReadShort(stream);
			for (int i = 0; i < jobs; i++)
			{
				lv_[i] = StreamUtil.ReadShort(stream);
				jobChangeNum_[i] = StreamUtil.ReadShort(stream);
			}
			exp_ = StreamUtil.ReadInt(stream);
			for (int i = 0; i < tUseValue_.Length; i++)
			{
				tUseValue_[i] = StreamUtil.ReadInt(stream);
			}
			for (int i = 0; i < equipDataId_.Length; i++)
			{
				equipDataId_[i] = StreamUtil.ReadShort(stream);
			}
			for (int i = 0; i < magicLearn_.Length; i++)
			{
				magicLearn_[i] = StreamUtil.ReadBoolean(stream);
			}
			for (int i = 0; i < myHouse_.Length; i++)
			{
				myHouse_[i] = StreamUtil.ReadShort(stream);
			}
			for (int i = 0; i < year_record_.Length; i++)
			{
				year_record_[i] = StreamUtil.ReadInt(stream);
			}
			niconicoValue_ = StreamUtil.ReadInt(stream);
			putUp_ = StreamUtil.ReadInt(stream);
			medalNum_ = StreamUtil.ReadInt(stream);
			flag_ = StreamUtil.ReadInt(stream);
			state_ = StreamUtil.ReadShort(stream);
			new_ = StreamUtil.ReadBoolean(stream);
			townOutMonth_ = StreamUtil.ReadShort(stream);
			comeBackMonth_ = StreamUtil.ReadShort(stream);
			monsterMoney_ = StreamUtil.ReadInt(stream);
			taxMoney_ = StreamUtil.ReadInt(stream);
			quest_downNum_ = StreamUtil.ReadShort(stream);
			quest_knockOutNum_ = StreamUtil.ReadShort(stream);
			UpdateBattleParam();
		}
	}
}
