using java.io;
using game;
using main;

namespace data
{
	/// <summary>
	/// 街ランクアップの条件 (今の街ランクごと)
	/// </summary>
	public class RankUpTerm
	{
		public static bool[] rankUpTerm_ch = new bool[4];	// ChRankUpTerm の結果

		// 条件の種類 (ヒントはイベント 154+種類): 0 施設の数, 1 街の人気, 2 冒険者の数, 3 所持金。要る値は街ランクで増える
		public int[] terms_;

		public RankUpTerm(int[] terms)
		{
			terms_ = terms;
		}

		// 全条件を作る
		public static RankUpTerm[] CreateAll()
		{
			return new RankUpTerm[] {
				new RankUpTerm(new int[] {0, 2, 1, 3}),
				new RankUpTerm(new int[] {0, 1, 2, 3}),
				new RankUpTerm(new int[] {1, 0, 2, 3}),
				new RankUpTerm(new int[] {1, 2, 0, 3}),
				new RankUpTerm(new int[] {2, 1, 0, 3}),
			};
		}

		// 遊ぶ間に変わる値はない
		public void NewGame()
		{
		}

		// 条件の名前 (種類ごと)
		public static readonly string[] TERM_NAMES = { "施設の数", "街の人気", "冒険者の数", "所持金" };

		// 条件 term の {今の値, 街ランク rank から上がるのに要る値}
		public static long[] GetTermValue(int term, int rank)
		{
			AppData apdat = AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			if (term == 0)
			{
				return new long[] { udat.tenantList_.Size(), 5 + rank * 3 };
			}
			if (term == 1)
			{
				return new long[] { udat.townPopularPoint_, 100 * (rank + 1) };
			}
			if (term == 2)
			{
				int charaNum = 0;
				for (int i = 0; i < apdat.characterData_.Length; i++)
				{
					if (apdat.characterData_[i].state_ != 0)
					{
						charaNum++;
					}
				}
				return new long[] { charaNum, 3 + rank };
			}
			return new long[] { apdat.save_.lngs[0], 1000 * (rank + 1) };
		}

		// 街ランク rank から上がる条件を満たしているか rankUpTerm_ch に入れる
		public static void ChRankUpTerm(int rank)
		{
			int[] terms = AppData.GetInstance().rankUpTerm_[rank].terms_;
			for (int i = 0; i < terms.Length; i++)
			{
				long[] v = GetTermValue(terms[i], rank);
				rankUpTerm_ch[i] = v[0] >= v[1];
			}
		}

		// 街ランクを 1 つ上げ、条件をそろえた時期 (年, 月) を tpClear_ に残す。
		// effect: ポップアップで知らせる (ランクアップ画面からは演出の画面を出すので false)
		public static void UpRank(bool effect)
		{
			AppData apdat = AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			if (udat.nowRank_ >= 5)
			{
				return;
			}
			int[][] clear = udat.tpClear_[udat.nowRank_];
			for (int i = 0; i < clear.Length; i++)
			{
				clear[i][0] = apdat.save_.ints[1];
				clear[i][1] = apdat.save_.ints[2];
			}
			udat.nowRank_++;
			if (effect)
			{
				apdat.AddPopupMessage(0, "街ランクが" + udat.nowRank_ + "になりました");
			}
		}

		// 遊ぶ間に変わる値はないので書かない (ランクは UserData、条件をそろえた時期は UserData.tpClear_ に入る)
		public void Serialize(OutputStream os)
		{
		}

		public void Deserialize(InputStream stream)
		{
		}
	}
}
