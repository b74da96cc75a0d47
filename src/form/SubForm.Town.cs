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
	// 街のランクアップ (48-50)、街イベント (51-54)、イベントの知らせ (11)
	public partial class SubForm
	{
		private void _drawTown(Graphics g)
		{
		}
	}
}
