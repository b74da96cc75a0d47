using java.io;
using bririlin.unity.ui;
using bririlin.unity.util;

namespace data
{
	/// <summary>
	/// アイテムデータ
	/// </summary>
	public class ItemData
	{
		// アイコンごとの背景の種類と、背景の絵の番号 (最後は装備品用)
		public static readonly int[] ITEMBACK_ROOT = { 0, 0, 1, 2, 2, 1, 1 };
		public static readonly int[] ITEMBACK_INDEX = { 0, 1, 2, 3 };

		public int id_;
		public string name_;
		public int icon_;
		public int flag_;			// 2 ドロップする
		public int rankQuest_;
		public int rankShop_;		// 店に並ぶ街ランク, -1 売らない
		public int stockMax_;		// 店の入荷上限
		public int recoverValue_;	// HP 回復量
		public int[] mpotValue_;	// 魔法の壺に入れたときの {HP, SP, LV, EXP}
		public int price_;
		public int type2_;			// JobData.presentItemType_ の番号
		public int type3_;			// 贈ると上がる能力値 (BP 番号), 6 なし (回復), 9 魔導書
		public int magicIndex_;		// 魔導書で覚える魔法
		public int[] tenantItemUp_;	// 施設強化 {価格, 品質, 魅力}
		public int state_;			// 0 未発見, 1 発見 (NEW), 2 既知
		public int haveNum_;
		public int restNum_;		// 店の在庫
		public bool new_;
		public bool isShopSee;
		int initHaveNum_;

		public ItemData(int id, string name, int flag, int rankQuest, int rankShop, int stockMax, int recoverValue, int[] mpotValue, int price,
			int type2, int type3, int magicIndex, int[] tenantItemUp, int haveNum)
		{
			id_ = id;
			name_ = name;
			icon_ = id;
			flag_ = flag;
			rankQuest_ = rankQuest;
			rankShop_ = rankShop;
			stockMax_ = stockMax;
			recoverValue_ = recoverValue;
			mpotValue_ = mpotValue;
			price_ = price;
			type2_ = type2;
			type3_ = type3;
			magicIndex_ = magicIndex;
			tenantItemUp_ = tenantItemUp;
			initHaveNum_ = haveNum;
			NewGame();
		}

		// 全アイテムを新規ゲームの状態で作る
		public static ItemData[] CreateAll()
		{
			return new ItemData[] {
				//			 名前			ﾌﾗｸﾞ ﾗﾝｸ 店 入荷 回復 壺{HP, SP, LV, EXP} 価格 贈物 能力 魔法 強化{価格, 品質, 魅力} 所持
				new ItemData(0, "薬草", 2, 1, 0, 10, 30, new int[] {2, 0, 0, 0}, 20, 0, 6, 0, new int[] {5, 0, 1}, 3),
				new ItemData(1, "上薬草", 2, 2, 1, 6, 80, new int[] {5, 1, 0, 0}, 60, 0, 6, 0, new int[] {10, 1, 1}, 0),
				new ItemData(2, "魔法の粉", 2, 1, 0, 8, 0, new int[] {0, 3, 1, 0}, 50, 1, 3, 0, new int[] {0, 2, 0}, 1),
				new ItemData(3, "木材", 2, 1, 0, 10, 0, new int[] {1, 0, 1, 1}, 30, 1, 1, 0, new int[] {20, 1, 0}, 2),
				new ItemData(4, "宝石", 2, 3, 2, 3, 0, new int[] {2, 2, 2, 2}, 300, 2, 5, 0, new int[] {60, 3, 4}, 0),
				new ItemData(5, "炎の魔導書", 0, 3, -1, 0, 0, new int[] {0, 5, 0, 3}, 500, 2, 9, 0, new int[] {0, 0, 0}, 0),
				new ItemData(6, "癒しの魔導書", 0, 3, -1, 0, 0, new int[] {0, 5, 0, 3}, 500, 2, 9, 3, new int[] {0, 0, 0}, 0),
			};
		}

		public void NewGame()
		{
			haveNum_ = initHaveNum_;
			state_ = haveNum_ > 0 ? 2 : 0;
			restNum_ = rankShop_ == 0 ? stockMax_ : 0;
			new_ = false;
			isShopSee = false;
		}

		public void ChangeState(int state)
		{
			state_ = state;
			new_ = state == 1;
		}

		public void AddItem()
		{
			haveNum_++;
			if (state_ == 0)
			{
				ChangeState(1);
			}
		}

		public void SubItem()
		{
			if (haveNum_ > 0)
			{
				haveNum_--;
			}
		}

		// アイテムの説明を (x, y) に中央揃えで書く
		public static void Draw_itemExplain(Graphics g, ItemData item, int x, int y)
		{
			string s = "施設の強化に使えます";
			if (item.recoverValue_ > 0)
			{
				s = "HPを" + item.recoverValue_ + "回復します";
			}
			else if (item.type3_ == 9)
			{
				s = "魔法を覚えられます";
			}
			g.DrawString(s, x, y, Graphics.CENTER);
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteShort(os, (short)haveNum_);
			StreamUtil.WriteShort(os, (short)restNum_);
			StreamUtil.WriteBoolean(os, new_);
		}

		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadShort(stream);
			haveNum_ = StreamUtil.ReadShort(stream);
			restNum_ = StreamUtil.ReadShort(stream);
			new_ = StreamUtil.ReadBoolean(stream);
		}
	}
}
