using java.io;
using bririlin.unity.util;

namespace data
{
	/// <summary>
	/// 街イベント (街ポイントで開催する)
	/// </summary>
	public class AsEventData
	{
		public enum CONTROL_FLAG { EXE_ENABLE = 1 }	// 開催でなく実行するもの

		// 効果の説明 (efType_ ごと)
		public static readonly string[] EF_EXPLAIN = {
			"冒険者のにこにこ度と<br>街の人気が上がります。", "冒険者のにこにこ度が<br>上がります。", "街の人気が上がります。",
			"街が広くなります。", "", "魔法のツボが<br>大きくなります。", "モンスターの巣を<br>調べます。",
		};

		public string name_;
		public int icon_;
		public int townRank_;	// 開催できるようになる街ランク, -1 街の人気で (PopularBonus)
		public int price_;		// 街ポイント
		public int efType_;		// 0 冒険者と街の人気, 1 冒険者, 2 街の人気, 3 街を広げる, 5 魔法の壺, 6 巣の調査
		public int efValue_;
		public int flag_;		// CONTROL_FLAG, 2 一度だけ, 4 今季は開催済み
		public int state_;		// 0 開催できない, 1 開催できる
		public int actNum_;
		public bool new_;

		public AsEventData(int id, string name, int townRank, int price, int efType, int efValue, int flag)
		{
			name_ = name;
			icon_ = id;
			townRank_ = townRank;
			price_ = price;
			efType_ = efType;
			efValue_ = efValue;
			flag_ = flag;
			NewGame();
		}

		// 全街イベントを新規ゲームの状態で作る
		public static AsEventData[] CreateAll()
		{
			return new AsEventData[] {
				//			   名前				ランク 費用 効果 値 フラグ
				new AsEventData(0, "春祭り", 0, 100, 0, 10, 0),
				new AsEventData(1, "武闘大会", 1, 300, 1, 20, 0),
				new AsEventData(2, "街の宣伝", -1, 150, 2, 30, 0),
				new AsEventData(3, "街の拡張", 2, 500, 3, 0, 1 | 2),
				new AsEventData(4, "魔法の壺の改良", 3, 400, 5, 0, 1 | 2),
				new AsEventData(5, "巣の調査", -1, 800, 6, 0, 1 | 2),
			};
		}

		// 街ランク 0 のものは初めから開催できる
		public void NewGame()
		{
			flag_ = BitUtil.Off(flag_, 4);
			actNum_ = 0;
			state_ = 0;
			new_ = false;
			if (townRank_ == 0)
			{
				ChangeState(1);
			}
		}

		public void ChangeState(int state)
		{
			state_ = state;
			new_ = state == 1;
		}

		// 冒険者への効果: にこにこ度が上がる
		public void SetAsEventParam(CharacterData cd)
		{
			cd.niconicoValue_ += efValue_;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteInt(os, flag_);
			StreamUtil.WriteShort(os, (short)actNum_);
			StreamUtil.WriteBoolean(os, new_);
		}

		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadShort(stream);
			flag_ = StreamUtil.ReadInt(stream);
			actNum_ = StreamUtil.ReadShort(stream);
			new_ = StreamUtil.ReadBoolean(stream);
		}
	}
}
