using java.io;
using java.util;
using bririlin.unity.util;
using main;

namespace data
{
	/// <summary>
	/// 職業データ
	/// </summary>
	public class JobData
	{
		public int id_;
		public string name_;
		public int battleType_;			// 0 接近戦, 1 魔法
		public int flag_;				// 2 魔法使いの職業, 4 冒険者の職業
		public int[] imgId_;			// [性別] キャラ画像
		public int genderType_;			// -1 どちらでも, 0 男, 1 女
		public int jobBonusType_;		// 0 販売店の価格UP, 1 飲食店の価格UP, 9 建築時間短縮, ほかは jobBonusExplain_
		public string jobBonusExplain_;
		public int jobChangeCost_;		// 街ポイント
		public int jobChangeMedalNum_;
		public int[] salary_;			// {Lv1, Lv10} の月給
		public int order_;				// 一覧の並び順
		public int masterBonusType_;	// 熟練ボーナス: 10未満は能力値(BP)番号, 10以上は魔法 (属性 = %10)
		public int masterBonusValue_;
		public int presentType_;		// 喜ぶ贈り物の種類
		public int[] presentItemType_;	// [ItemData.type2_] アイテムの喜び具合
		public int[] param_;			// Lv1 の能力値 (CharacterData.BP_NAME 順)
		public int state_;				// 0 未解禁, 1 解禁
		public bool new_;
		int initState_;

		public const int NUM = 7;	// NewGame() の行数

		public static JobData magicJobData;
		public static JobData adventureJobData;
		public static Vector magicJob_ = new Vector();		// 属性ごとに魔法を覚えられる職業
		public static int[] jbTypeNum = new int[10];		// 職業ボーナスごとの人数

		public JobData(int id, string name, int battleType, int flag, int jobBonusType, string jobBonusExplain, int jobChangeCost, int jobChangeMedalNum,
			int[] salary, int state, int masterBonusType, int masterBonusValue, int presentType, int[] presentItemType, int[] param)
		{
			id_ = id;
			name_ = name;
			battleType_ = battleType;
			flag_ = flag;
			imgId_ = new int[] { id * 2, id * 2 + 1 };
			genderType_ = -1;
			jobBonusType_ = jobBonusType;
			jobBonusExplain_ = jobBonusExplain;
			jobChangeCost_ = jobChangeCost;
			jobChangeMedalNum_ = jobChangeMedalNum;
			salary_ = salary;
			order_ = id;
			initState_ = state;
			masterBonusType_ = masterBonusType;
			masterBonusValue_ = masterBonusValue;
			presentType_ = presentType;
			presentItemType_ = presentItemType;
			param_ = param;
			NewGame();
		}

		// 全職業を新規ゲームの状態で作る
		public static JobData[] CreateAll()
		{
			return new JobData[] {
				// 名前 戦闘 ﾌﾗｸﾞ ﾎﾞｰﾅｽ 説明 費用 勲章 給料{Lv1, Lv10} 状態 熟練 値 贈物 ｱｲﾃﾑの好み[ItemData.type2_] 能力{体力, 腕力, 器用, 知力, 素早さ, 運}
				new JobData(0, "冒険者", 0, 4, 2, "特になし", 0, 0, new int[] {10, 60}, 1, 5, 5, 0, new int[] {1, 1, 1}, new int[] {30, 20, 20, 15, 20, 20}),
				new JobData(1, "戦士", 0, 0, 3, "モンスターに強い", 30, 0, new int[] {15, 90}, 1, 1, 10, 1, new int[] {2, 1, 0}, new int[] {45, 35, 20, 5, 15, 10}),
				new JobData(2, "魔法使い", 1, 2, 4, "炎の魔法が使える", 40, 0, new int[] {15, 90}, 1, 10, 0, 2, new int[] {0, 2, 1}, new int[] {25, 10, 15, 45, 20, 15}),
				new JobData(3, "僧侶", 1, 0, 5, "回復魔法が使える", 40, 1, new int[] {15, 90}, 1, 13, 0, 2, new int[] {1, 0, 2}, new int[] {35, 15, 15, 35, 15, 20}),
				new JobData(4, "盗賊", 0, 0, 6, "お宝を見つけやすい", 50, 1, new int[] {20, 100}, 1, 5, 10, 0, new int[] {1, 1, 2}, new int[] {30, 20, 40, 10, 40, 40}),
				new JobData(5, "商人", 0, 0, 0, null, 60, 2, new int[] {25, 120}, 0, 2, 10, 0, new int[] {1, 2, 1}, new int[] {30, 15, 25, 20, 20, 35}),
				new JobData(6, "大工", 0, 0, 9, "建築時間が短くなる", 60, 2, new int[] {25, 120}, 0, 0, 10, 1, new int[] {2, 1, 1}, new int[] {40, 30, 30, 10, 15, 15}),
			};
		}

		public void NewGame()
		{
			state_ = initState_;
			new_ = false;
		}

		public void ChangeState(int state)
		{
			state_ = state;
			new_ = true;
		}

		public int GetImgId(CharacterData cd)
		{
			return imgId_[cd.gender_];
		}

		// 職業ボーナスごとに街の冒険者の人数を数える
		public static void CalJobBonusTypeNum()
		{
			CharacterData[] charas = AppData.GetInstance().characterData_;
			jbTypeNum = new int[10];
			for (int i = 0; i < charas.Length; i++)
			{
				if (charas[i].state_ != 0)
				{
					jbTypeNum[charas[i].GetJob().jobBonusType_]++;
				}
			}
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteBoolean(os, new_);
		}

		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadShort(stream);
			new_ = StreamUtil.ReadBoolean(stream);
		}
	}
}
