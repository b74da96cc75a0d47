using java.io;
using java.util;
using bririlin.unity.util;
using game;

namespace data
{
	/// <summary>
	/// モンスターのデータ
	/// </summary>
	public class MonsterData
	{
		public const int MONSTER_CHARGE_SPACE = 40;			// 突撃で相手の手前に止まる距離
		public static float[] MONSTER_CHARGE_LENGTH = new float[4];	// [大きさ] 突撃できる距離

		// UserData.Setting が作る一覧
		public static Vector monsters_s, monsters_m, monsters_l, monsters_ll;
		public static Vector[] monsters_rank;

		public int id_;
		public string name_;
		public int size_;			// 0 S, 1 M, 2 L, 3 LL
		public int sizeIndex_;		// 大きさごとの絵の番号
		public int monsterRank_;	// 0-5 (-1 ボス)
		public int flag_;			// 4 ボス
		public int hp_;
		public int charge_;
		public int defence_;
		public int townPoint_;
		public int shadowFrame_;
		public int auraSize_;
		public string explain_;
		public int state_;
		public int dieCnt_total_;
		public int knockOutNum_;
		public bool isAppearWindow_;	// 新種の窓を見せた

		public MonsterData(int id, string name, int size, int sizeIndex, int monsterRank, int flag, int hp, int charge, int defence, int townPoint, string explain)
		{
			id_ = id;
			name_ = name;
			size_ = size;
			sizeIndex_ = sizeIndex;
			monsterRank_ = monsterRank;
			flag_ = flag;
			hp_ = hp;
			charge_ = charge;
			defence_ = defence;
			townPoint_ = townPoint;
			explain_ = explain;
			shadowFrame_ = size;
			auraSize_ = size / 2;
		}

		// 全モンスターを新規ゲームの状態で作る
		public static MonsterData[] CreateAll()
		{
			return new MonsterData[] {
				// 名前 大きさ 絵 ランク ﾌﾗｸﾞ HP 攻撃 防御 街P 説明
				new MonsterData(0, "スライム", 0, 0, 0, 0, 40, 8, 5, 1, "ぷるぷるした弱いモンスター"),
				new MonsterData(1, "コウモリ", 0, 1, 1, 0, 50, 12, 8, 2, "暗い所から飛んでくる"),
				new MonsterData(2, "ゴブリン", 1, 0, 1, 0, 80, 18, 12, 3, "群れで街をねらう小鬼"),
				new MonsterData(3, "コボルト", 1, 1, 2, 0, 120, 25, 20, 4, "鼻のきく犬頭の戦士"),
				new MonsterData(4, "オーク", 2, 0, 3, 0, 200, 35, 30, 6, "力まかせに暴れる"),
				new MonsterData(5, "ゴーレム", 2, 1, 4, 0, 350, 45, 50, 8, "石でできた硬い番人"),
				new MonsterData(6, "ドラゴン", 3, 0, 5, 0, 600, 60, 70, 12, "炎をはく恐ろしい竜"),
				new MonsterData(7, "キングスライム", 2, 2, -1, 4, 300, 20, 15, 20, "スライムたちの王様"),
				new MonsterData(8, "ゴブリンキング", 2, 3, -1, 4, 500, 30, 25, 30, "ゴブリンを率いる親玉"),
				new MonsterData(9, "オークジェネラル", 2, 4, -1, 4, 800, 45, 40, 40, "オーク軍団の将軍"),
				new MonsterData(10, "ミノタウロス", 3, 1, -1, 4, 1200, 60, 55, 50, "迷宮にひそむ牛頭の怪物"),
				new MonsterData(11, "ダークドラゴン", 3, 2, -1, 4, 1800, 75, 70, 60, "闇に染まった竜"),
				new MonsterData(12, "魔王", 3, 5, -1, 4, 3000, 90, 90, 100, "すべてのモンスターの王"),
			};
		}

		public void NewGame()
		{
			state_ = 0;
			dieCnt_total_ = 0;
			knockOutNum_ = 0;
			isAppearWindow_ = false;
		}

		public void ChangeState(int state)
		{
			state_ = state;
		}

		public int GetExp()
		{
			return townPoint_ * 5;
		}

		public int GetDropMoney()
		{
			return townPoint_ * 10;
		}

		// 突撃できる距離は体の当たり判定の幅から決める
		public static void SetMonsterChargeData()
		{
			for (int i = 0; i < MONSTER_CHARGE_LENGTH.Length; i++)
			{
				MONSTER_CHARGE_LENGTH[i] = MONSTER_CHARGE_SPACE + UserData.COLLISION_DATA[3 + i][2] * 2;
			}
		}

		// ボスのオーラ: kind 0 与えるダメージ, 1 受けるダメージ
		public static int Aura_getEffect(int kind, int value, Character2 chara)
		{
			if (chara == null || !BitUtil.Check(chara.flag_, Character2.FLG_AURA_MONSTER))
			{
				return value;
			}
			return kind == 0 ? value * 3 / 2 : value / 2;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteInt(os, dieCnt_total_);
			StreamUtil.WriteInt(os, knockOutNum_);
			StreamUtil.WriteBoolean(os, isAppearWindow_);
		}

		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadShort(stream);
			dieCnt_total_ = StreamUtil.ReadInt(stream);
			knockOutNum_ = StreamUtil.ReadInt(stream);
			isAppearWindow_ = StreamUtil.ReadBoolean(stream);
		}
	}
}
