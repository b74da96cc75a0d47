using System;
using java.lang;
using java.util;
using bririlin.unity.ui;
using data;
using form;
using game;

namespace main
{
	// 冒険者のスクリプト (マイホーム)
	public partial class AppData
	{
		public void ExecuteScript(string script, bool b, string arg, int[] args, int a1, int a2, int charaId)
		{
			throw new NotImplementedException("ExecuteScript");
		}
	}
}
