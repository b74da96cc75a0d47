using java.io;
using bririlin.unity.util;

namespace data
{
	/// <summary>
	/// 防具データ
	/// </summary>
	public class ArmourData
	{
		public int id_;
		public string name_;
		public int icon_;
		public int type_;			// 2 鎧 (装備枠1), ほか 盾・帽子 (装備枠2)
		public int[] eq_param_;		// CharacterData.EP_NAME 順
		public int rankQuest_;
		public int flag_;			// 2 ドロップする
		public int price_;
		public int presentType_;
		public int order_;			// 一覧の並び順
		public int state_;			// 0 未入手, 1 入手
		public int haveNum_;
		public bool new_;
		int initState_;

		public ArmourData(int id, string name, int type, int[] eqParam, int rankQuest, int flag, int state, int price, int presentType)
		{
			id_ = id;
			name_ = name;
			icon_ = id;
			type_ = type;
			eq_param_ = eqParam;
			rankQuest_ = rankQuest;
			flag_ = flag;
			initState_ = state;
			price_ = price;
			presentType_ = presentType;
			order_ = id;
			NewGame();
		}

		// 全防具を新規ゲームの状態で作る
		public static ArmourData[] CreateAll()
		{
			return new ArmourData[] {
				//			  名前			 種類 {HP, 攻撃, 防御, 魔力}	ランク ﾌﾗｸﾞ 状態 価格 贈物
				new ArmourData(0, "革の鎧", 2, new int[] {10, 0, 5, 0}, 1, 2, 1, 80, 0),
				new ArmourData(1, "鎖かたびら", 2, new int[] {15, 0, 8, 0}, 1, 2, 1, 150, 0),
				new ArmourData(2, "鉄の鎧", 2, new int[] {20, 0, 14, 0}, 2, 2, 0, 400, 0),
				new ArmourData(3, "木の盾", 1, new int[] {0, 0, 4, 0}, 1, 2, 1, 60, 1),
				new ArmourData(4, "革の帽子", 1, new int[] {5, 0, 2, 2}, 1, 2, 1, 50, 2),
				new ArmourData(5, "鉄の盾", 1, new int[] {0, 0, 9, 0}, 2, 2, 0, 300, 1),
			};
		}

		public void NewGame()
		{
			state_ = initState_;
			haveNum_ = 0;
			new_ = false;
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
