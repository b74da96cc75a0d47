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
	// 魔法のツボ (41-47) と万屋おじさん (59)
	public partial class SubForm
	{
		private void _drawShop(Graphics g)
		{
		}
	}
}
