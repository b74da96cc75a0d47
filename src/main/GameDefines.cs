using bririlin.common.cfg;

namespace main
{
	// ビルドごとの設定
	public static class GameDefines
	{
		// 終了時にSDKの終了処理を呼ぶか (このビルドはゲーム自身の終了確認を出す)
		public static bool B_NeedCallSDKQuit = false;
		// 公式サイト (AppData.SITE_URL も同じ値)
		public const string URL_SITE = "https://example.com/";
		// 広告あり(体験版)か: Config.ADMOB_ENABLE と同じもの
		public static bool ADMOB_ENABLE { get { return Config.ADMOB_ENABLE; } }
	}
}
