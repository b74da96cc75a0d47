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
		// ---- お金 (save_.lngs[0]); 今年の今月の収支 udat_.records_[0][月] に記録 ----
		public void AddMoney(int value, int kind)
		{
			save_.lngs[0] = System.Math.Min(save_.lngs[0] + value, MONEY_MAX);
			udat_.records_[0][save_.ints[2]][0] += value;
		}

		public void SubMoney(int value, int kind)
		{
			save_.lngs[0] = System.Math.Max(save_.lngs[0] - value, 0);
			udat_.records_[0][save_.ints[2]][1] += value;
		}
	}
}
