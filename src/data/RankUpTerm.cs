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

		// 街ランク rank から上がる条件を満たしているか rankUpTerm_ch に入れる
		public static void ChRankUpTerm(int rank)
		{
			AppData apdat = AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			int charaNum = 0;
			for (int i = 0; i < apdat.characterData_.Length; i++)
			{
				if (apdat.characterData_[i].state_ != 0)
				{
					charaNum++;
				}
			}
			int[] terms = apdat.rankUpTerm_[rank].terms_;
			for (int i = 0; i < terms.Length; i++)
			{
				if (terms[i] == 0)
				{
					rankUpTerm_ch[i] = udat.tenantList_.Size() >= 5 + rank * 3;
				}
				else if (terms[i] == 1)
				{
					rankUpTerm_ch[i] = udat.townPopuarPoint_ >= 100 * (rank + 1);
				}
				else if (terms[i] == 2)
				{
					rankUpTerm_ch[i] = charaNum >= 2 + rank * 2;
				}
				else
				{
					rankUpTerm_ch[i] = apdat.save_.lngs[0] >= 1000 * (rank + 1);
				}
			}
		}

		// 街ランクを 1 つ上げる (引数は呼び出し元で常に false。意味が読み取れないので使わない)
		public static void UpRank(bool flag)
		{
			UserData udat = UserData.GetInstance();
			udat.nowRank_ = AppData.ClampMax(udat.nowRank_ + 1, 5);
		}

		public void Serialize(OutputStream os)
		{
		}

		public void Deserialize(InputStream stream)
		{
		}
	}
}
