using java.io;
using bririlin.unity.util;

namespace data
{
	/// <summary>
	/// 武器データ
	/// </summary>
	public class WeaponData
	{
		public const int MAGIC_LENGTH = 250;	// 魔法の届く距離
		// 攻撃種類ごとの攻撃アニメ(seb)と、当たり判定のあるコマの範囲 (弓は矢で当てる)
		public static readonly int[] WEAPON_CHARGE_SEB = { 1, 2, 3 };
		public static readonly int[][] WEAPON_CHARGEROLL_TIME = { new int[] { 4, 8 }, new int[] { 1000, -1 }, new int[] { 5, 9 } };
		// 武器の表示位置 [攻撃種類][向き][コマ(8まで)][x, y]: 向きごとの手元に、コマごとの振り・揺れを足したもの
		static readonly int[][] HAND = { new int[] { 5, -8 }, new int[] { -5, -8 }, new int[] { -6, -12 }, new int[] { 6, -12 } };
		public static readonly int[][][][] WEAPON_WALK_POS = MakePos(0, 1);
		public static readonly int[][][][] WEAPON_SLASH_POS = MakePos(3, 0);
		public static readonly int[][][][] WEAPON_SPEAR_POS = MakePos(4, 0);
		public static readonly int[][][][] WEAPON_MAGIC_POS = MakePos(0, -2);
		public static WeaponData initQuestWeapon;	// クエストで使う武器 (UserData.Setting)

		public int id_;
		public string name_;
		public int icon_;
		public int chargeType_;		// 0 斬る, 1 弓, 2 槍
		public int length_;			// 射程
		public int chargeNumMax_;	// 連撃数
		public int missRateMin_, missRateMax_;
		public int[] eq_param_;		// CharacterData.EP_NAME 順
		public int rankQuest_;
		public int flag_;			// 2 ドロップする, 16 クエストで使う
		public int price_;
		public int presentType_;
		public int order_;			// 一覧の並び順
		public int state_;			// 0 未入手, 1 入手
		public int haveNum_;
		public bool new_;
		int initState_;

		public WeaponData(int id, string name, int chargeType, int length, int chargeNumMax, int missRateMin, int missRateMax, int[] eqParam,
			int rankQuest, int flag, int state, int price, int presentType)
		{
			id_ = id;
			name_ = name;
			icon_ = id;
			chargeType_ = chargeType;
			length_ = length;
			chargeNumMax_ = chargeNumMax;
			missRateMin_ = missRateMin;
			missRateMax_ = missRateMax;
			eq_param_ = eqParam;
			rankQuest_ = rankQuest;
			flag_ = flag;
			initState_ = state;
			price_ = price;
			presentType_ = presentType;
			order_ = id;
			NewGame();
		}

		// 全武器を新規ゲームの状態で作る
		public static WeaponData[] CreateAll()
		{
			return new WeaponData[] {
				//			   名前		  種類 射程 連撃 ミス率	 {HP, 攻撃, 防御, 魔力}	 ランク フラグ 状態 価格 贈物
				new WeaponData(0, "銅の剣", 0, 60, 3, 5, 20, new int[] {0, 10, 0, 0}, 1, 2, 1, 100, 0),
				new WeaponData(1, "木の弓", 1, 300, 2, 10, 30, new int[] {0, 8, 0, 2}, 1, 2, 1, 120, 1),
				new WeaponData(2, "鉄の槍", 2, 90, 3, 5, 25, new int[] {0, 14, 0, 0}, 2, 2, 1, 250, 0),
				new WeaponData(3, "鋼の剣", 0, 60, 4, 3, 15, new int[] {0, 20, 0, 0}, 3, 2 | 16, 0, 500, 0),
				new WeaponData(4, "魔法の杖", 0, 60, 2, 5, 20, new int[] {0, 4, 0, 15}, 2, 2, 0, 300, 2),
				new WeaponData(5, "ロングボウ", 1, 350, 3, 8, 25, new int[] {0, 16, 0, 3}, 3, 2, 0, 600, 1),
			};
		}

		public void NewGame()
		{
			state_ = initState_;
			haveNum_ = 0;
			new_ = false;
		}

		static int[][][][] MakePos(int swing, int bob)
		{
			int[][][][] pos = new int[3][][][];
			for (int t = 0; t < pos.Length; t++)
			{
				pos[t] = new int[HAND.Length][][];
				for (int d = 0; d < HAND.Length; d++)
				{
					pos[t][d] = new int[8][];
					for (int a = 0; a < 8; a++)
					{
						pos[t][d][a] = new int[] { HAND[d][0] + swing * (a % 4) * (d % 2 == 0 ? 1 : -1), HAND[d][1] + bob * (a % 2) };
					}
				}
			}
			return pos;
		}

		// 手持ちがあれば -1 (支払い不要), なければ価格
		public int GetPresentPrice()
		{
			return haveNum_ > 0 ? -1 : price_;
		}

		// 1: 入手した
		public void ChangeState(int state)
		{
			state_ = state;
			if (state == 1)
			{
				haveNum_++;
				new_ = true;
			}
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteShort(os, (short)haveNum_);
			StreamUtil.WriteBoolean(os, new_);
		}

		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadShort(stream);
			haveNum_ = StreamUtil.ReadShort(stream);
			new_ = StreamUtil.ReadBoolean(stream);
		}
	}
}
