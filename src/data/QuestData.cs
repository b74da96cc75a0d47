using java.io;
using java.util;
using bririlin.unity.util;

namespace data
{
	/// <summary>
	/// クエスト (依頼) のデータ
	/// </summary>
	public class QuestData
	{
		public const int CH_MODE = 0;		// 1 でボス討伐を BOSS_QUESTS[CH_INDEX] に差し替える (試験用)
		public const int CH_INDEX = 0;

		// UserData.Setting が作る一覧
		public static Vector BOSS_QUESTS = new Vector();
		public static Vector MANYMONSTER_QUESTS = new Vector();

		public int id_;
		string name_;
		public int type_;				// 0 ダンジョン, 1 モンスター討伐
		public int flag_;				// 2 ボス, 4 大量発生, 8 お宝
		public int appearRank_;			// 出るクエストランク (0-5)
		public int monster_bossData_;	// ボスや大量発生のモンスター (-1 なし)
		int monsterNum_;
		public int evaQuest_;			// 難しさ
		public int upTownPopular_;
		public int cost_;				// 冒険者を募る費用
		public int clearNum_;

		public QuestData(int id, string name, int type, int flag, int appearRank, int monster_bossData, int monsterNum, int evaQuest, int upTownPopular, int cost)
		{
			id_ = id;
			name_ = name;
			type_ = type;
			flag_ = flag;
			appearRank_ = appearRank;
			monster_bossData_ = monster_bossData;
			monsterNum_ = monsterNum;
			evaQuest_ = evaQuest;
			upTownPopular_ = upTownPopular;
			cost_ = cost;
		}

		// 全クエストを新規ゲームの状態で作る
		// どのランクにもダンジョン, 討伐, ボス討伐が一つずつある
		public static QuestData[] CreateAll()
		{
			return new QuestData[] {
				// 名前 種類 ﾌﾗｸﾞ ﾗﾝｸ ﾓﾝｽﾀｰ 数 難しさ 人気 費用
				new QuestData(0, "洞窟の探索", 0, 0, 0, -1, 0, 500, 5, 100),
				new QuestData(1, "スライム退治", 1, 0, 0, -1, 5, 500, 5, 100),
				new QuestData(2, "キングスライム討伐", 1, 2, 0, 7, 1, 1500, 20, 200),
				new QuestData(3, "古井戸の探索", 0, 0, 1, -1, 0, 1500, 8, 200),
				new QuestData(4, "ゴブリン退治", 1, 0, 1, -1, 6, 1500, 8, 200),
				new QuestData(5, "ゴブリンキング討伐", 1, 2, 1, 8, 1, 2500, 30, 400),
				new QuestData(6, "森の遺跡の探索", 0, 0, 2, -1, 0, 2500, 10, 300),
				new QuestData(7, "コボルト退治", 1, 0, 2, -1, 7, 2500, 10, 300),
				new QuestData(8, "オークジェネラル討伐", 1, 2, 2, 9, 1, 3500, 40, 600),
				new QuestData(9, "地下迷宮の探索", 0, 0, 3, -1, 0, 3500, 12, 400),
				new QuestData(10, "オーク退治", 1, 0, 3, -1, 8, 3500, 12, 400),
				new QuestData(11, "ミノタウロス討伐", 1, 2, 3, 10, 1, 5000, 50, 800),
				new QuestData(12, "火山の探索", 0, 0, 4, -1, 0, 5000, 15, 500),
				new QuestData(13, "ゴーレム退治", 1, 0, 4, -1, 8, 5000, 15, 500),
				new QuestData(14, "ダークドラゴン討伐", 1, 2, 4, 11, 1, 7000, 60, 1000),
				new QuestData(15, "魔王城の探索", 0, 0, 5, -1, 0, 7000, 20, 600),
				new QuestData(16, "ドラゴン退治", 1, 0, 5, -1, 10, 7000, 20, 600),
				new QuestData(17, "魔王討伐", 1, 2, 5, 12, 1, 9000, 100, 1500),
				new QuestData(18, "スライム大量発生", 1, 4, 0, 0, 30, 2000, 15, 300),
				new QuestData(19, "ゴブリン大量発生", 1, 4, 1, 2, 30, 3000, 20, 500),
				new QuestData(20, "お宝の洞窟", 0, 8, 0, -1, 0, 1000, 10, 200),
			};
		}

		public void NewGame()
		{
			clearNum_ = 0;
		}

		// クリア表示ではかぎかっこで囲む
		public string GetName(bool bracket = false)
		{
			return bracket ? "「" + name_ + "」" : name_;
		}

		public int GetMonsterNum()
		{
			return monsterNum_;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, clearNum_);
		}

		public void Deserialize(InputStream stream)
		{
			clearNum_ = StreamUtil.ReadInt(stream);
		}
	}
}
