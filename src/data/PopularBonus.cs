using java.io;

namespace data
{
	/// <summary>
	/// 街の人気で始まる特典 (人気の小さい順)
	/// </summary>
	public class PopularBonus
	{
		public int termValue_;		// 必要な街の人気
		public int flag_;			// 4 街イベントが開催できる
		public int asEventDataId_;	// -1 なし

		public PopularBonus(int termValue, int flag, int asEventDataId)
		{
			termValue_ = termValue;
			flag_ = flag;
			asEventDataId_ = asEventDataId;
		}

		// 全特典を作る
		public static PopularBonus[] CreateAll()
		{
			return new PopularBonus[] {
				new PopularBonus(100, 4, 2),
				new PopularBonus(300, 0, -1),
				new PopularBonus(600, 4, 5),
			};
		}

		// 遊ぶ間に変わる値はない
		public void NewGame()
		{
		}

		public void Serialize(OutputStream os)
		{
		}

		public void Deserialize(InputStream stream)
		{
		}
	}
}
