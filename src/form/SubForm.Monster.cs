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
	// モンスターへのカメラ (55 出現したモンスターへ, 56 先頭のモンスター (大量発生) へ)
	public partial class SubForm
	{
		int[] cameraCpos_ = new int[2];

		private void _drawMonster(Graphics g)
		{
			string s;
			if (type_ == TYPE_CAMERAMOVE_MA)
			{
				Camera.ConvertScreenToCamera(apdat_.frmGame_.cameraMoveGoalSpos, cameraCpos_);
				s = monsterData_ != null ? LT("<0>が現れました", monsterData_.name_) : "モンスター出現";
			}
			else
			{
				if (apdat_.monsters_.Size() == 0)
				{
					return;
				}
				Character2 c2 = (Character2)apdat_.monsters_.ElementAt(0);
				Camera.ConvertScreenToCamera(c2.screen_pos_, cameraCpos_);
				s = LT("<0>の群れ", c2.GetMonsterData().name_);
			}
			// 行き先の印と、上の札
			udat_.Draw_btmCursor(g, cameraCpos_[0], cameraCpos_[1] - 40, frame_);
			apdat_.DrawWindow3(g, 40, 30, 160, 20);
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(s, 120, 34, 2);
		}
	}
}
