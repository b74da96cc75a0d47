using System;
using java.lang;
using java.util;
using bririlin.unity.ui;
using data;
using form;
using game;

namespace main
{
	// 収支
	public partial class AppData
	{
		// お金の出入りの種類 (AddMoney/SubMoney の kind): 0 施設の売上, 1 アイテムの売買, 2 冒険者 (プレゼント・マイホーム),
		// 3 建設, 4 その他 (クエストの費用、報酬、税金)
		public const int MONEY_KIND_NUM = 5;
		public static readonly string[] MONEY_KIND_NAME = { "施設", "アイテム", "冒険者", "建設", "その他" };

		// ---- お金 (save_.lngs[0]); udat_.records_[0 今年][月 * MONEY_KIND_NUM + kind]{収入, 支出} に記録 ----
		public void AddMoney(int value, int kind)
		{
			save_.lngs[0] = System.Math.Min(save_.lngs[0] + value, MONEY_MAX);
			GetMoneyRecord(save_.ints[2], kind)[0] += value;
		}

		public void SubMoney(int value, int kind)
		{
			save_.lngs[0] = System.Math.Max(save_.lngs[0] - value, 0);
			GetMoneyRecord(save_.ints[2], kind)[1] += value;
		}

		// 今年の month 月の kind の {収入, 支出}
		public int[] GetMoneyRecord(int month, int kind)
		{
			return udat_.records_[0][month * MONEY_KIND_NUM + kind];
		}
	}
}
