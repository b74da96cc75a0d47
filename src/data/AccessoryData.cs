using java.io;
using bririlin.unity.util;

namespace data
{
	/// <summary>
	/// 装飾品データ
	/// </summary>
	public class AccessoryData
	{
		public int id_;
		public string name_;
		public int icon_;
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

		public AccessoryData(int id, string name, int[] eqParam, int rankQuest, int flag, int state, int price, int presentType)
		{
			id_ = id;
			name_ = name;
			icon_ = id;
			eq_param_ = eqParam;
			rankQuest_ = rankQuest;
			flag_ = flag;
			initState_ = state;
			price_ = price;
			presentType_ = presentType;
			order_ = id;
			NewGame();
		}

		// 全装飾品を新規ゲームの状態で作る
		public static AccessoryData[] CreateAll()
		{
			return new AccessoryData[] {
				//				 名前				{HP, 攻撃, 防御, 魔力}	ランク ﾌﾗｸﾞ 状態 価格 贈物
				new AccessoryData(0, "お守り", new int[] {10, 0, 2, 0}, 1, 2, 1, 70, 0),
				new AccessoryData(1, "銀の指輪", new int[] {0, 0, 3, 3}, 1, 2, 1, 120, 2),
				new AccessoryData(2, "力の腕輪", new int[] {0, 6, 0, 0}, 2, 2, 0, 350, 0),
				new AccessoryData(3, "魔法のペンダント", new int[] {0, 0, 0, 8}, 3, 2, 0, 500, 2),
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
