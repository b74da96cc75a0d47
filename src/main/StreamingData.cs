namespace main
{
	// 配信データ (名前に使えない言葉)
	public class StreamingData
	{
		private static StreamingData instance_;

		// 禁止語 (大文字小文字は区別しない)
		public static readonly string[] BAN_WORDS = { "死ね", "殺す", "ころす", "うんこ", "ちんこ", "まんこ", "ファック", "fuck", "shit" };

		public static StreamingData GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new StreamingData();
			}
			return instance_;
		}

		// 禁止語を含むか
		public bool CheckIfHaveBanWord(string text)
		{
			if (text == null)
			{
				return false;
			}
			string t = text.ToLowerInvariant();
			for (int i = 0; i < BAN_WORDS.Length; i++)
			{
				if (t.Contains(BAN_WORDS[i]))
				{
					return true;
				}
			}
			return false;
		}
	}
}
