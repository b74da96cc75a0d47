using System;
using java.lang;
using java.util;
using bririlin.unity.ui;
using bririlin.unity.util;
using data;
using form;
using main;

namespace game
{
	// クエスト: ダンジョンを建てる、中止
	public partial class UserData
	{
		public Tenant Proc_buildDungeon(QuestData questData, int treasureLv, int[] address)
		{
			throw new NotImplementedException("Proc_buildDungeon");
		}

		public void Quit_quest()
		{
			throw new NotImplementedException("Quit_quest");
		}
	}
}
