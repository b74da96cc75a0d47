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
	// クエスト: 一覧 (22)、参加者集め (24)、続ける (33)、カメラ (57, 58)、ダンジョン情報、クリアポイント (17)
	public partial class SubForm
	{
		private void InitQuestGather()
		{
			throw new NotImplementedException("quest recruitment");
		}

		private void _drawQuest(Graphics g)
		{
		}

		public void Draw_dungeonInfo(Graphics g, Quest quest, int mode)
		{
			throw new NotImplementedException("dungeon info screen");
		}

		public void Update_clearPoint()
		{
			throw new NotImplementedException("clear point screen");
		}
	}
}
