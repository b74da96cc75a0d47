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
	// 街の情報 (34-40) と冒険者の画面 (63-73)
	public partial class SubForm
	{
		private void _drawInfo(Graphics g)
		{
		}

		private void _draw2_2(Graphics g)
		{
			_draw2_3(g);
		}
	}
}
