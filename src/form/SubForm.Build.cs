using System;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.surface;
using java.lang;
using java.util;
using data;
using game;
using main;
using surface;

namespace form
{
	// 建設の窓 (21)
	public partial class SubForm
	{
		// 建てられる施設の一覧 (3ページ)
		private void InitBuildList()
		{
			throw new NotImplementedException("build list");
		}

		private void _drawBuild(Graphics g)
		{
		}
	}
}
