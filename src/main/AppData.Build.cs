using System;
using java.lang;
using java.util;
using bririlin.unity.ui;
using bririlin.unity.util;
using data;
using form;
using game;

namespace main
{
	// 冒険者のスクリプト (マイホーム)
	public partial class AppData
	{
		// 台本 (CharacterData.execsScript_ など) を行 a1 から実行する。1行は "命令\t値":
		// talk 冒険者が話す (<0> は名前、<1>.. は arg), money 街のお金が増える, flag 冒険者のフラグを立てる (負なら降ろす)
		// talk: 会話は b のとき出す、a2 は話す人の種類 (1 冒険者 charaId)
		public void ExecuteScript(string script, bool b, string arg, int[] args, int a1, int a2, int charaId)
		{
			CharacterData cd = characterData_[charaId];
			string[] lines = StringUtil.Split(script, "\n");
			for (int i = a1; i < lines.Length; i++)
			{
				string[] cmd = StringUtil.Split(lines[i], "\t");
				if (cmd[0] == "talk" && b)
				{
					SubForm talk = MyFormBase.MakeTalkForm(charaId, cmd[1], cd.GetName() + (arg == null ? "" : "\t" + arg));
					talk.humanCharaType_ = a2;
					Push(talk);
				}
				else if (cmd[0] == "money")
				{
					AddMoney(Int32.Parse(cmd[1]), 2);	// 冒険者から
				}
				else if (cmd[0] == "flag")
				{
					int flag = Int32.Parse(cmd[1]);
					cd.flag_ = flag > 0 ? BitUtil.On(cd.flag_, flag) : BitUtil.Off(cd.flag_, -flag);
				}
			}
		}
	}
}
