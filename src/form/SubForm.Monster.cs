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
	// モンスターへのカメラ (55, 56)
	public partial class SubForm
	{
		private void _drawMonster(Graphics g)
		{
		}
	}
}
