using java.io;
using bririlin.unity.util;

namespace data
{
	/// <summary>
	/// 魔法の壺のレシピ
	/// </summary>
	public class MagicPotRecipe
	{
		public string name_;
		public int[] mpotParam_;	// 作るのに使う壺の値 {HP, SP, LV, EXP}
		public int mpotKnowledge_;	// 覚えるのに要る知識
		public int flag_;			// 2 知識で覚える
		public int objType_;		// 作る物 0 アイテム, 1 武器, 2 防具, 3 装飾品, 4 施設
		public int objDataId_;
		public int state_;			// 0 知らない, 1 覚えた

		public MagicPotRecipe(string name, int[] mpotParam, int mpotKnowledge, int flag, int objType, int objDataId)
		{
			name_ = name;
			mpotParam_ = mpotParam;
			mpotKnowledge_ = mpotKnowledge;
			flag_ = flag;
			objType_ = objType;
			objDataId_ = objDataId;
			NewGame();
		}

		// 全レシピを新規ゲームの状態で作る
		public static MagicPotRecipe[] CreateAll()
		{
			return new MagicPotRecipe[] {
				//				  名前		{HP, SP, LV, EXP}	  知識 ﾌﾗｸﾞ 物 ID
				new MagicPotRecipe("上薬草", new int[] {10, 5, 0, 0}, 0, 2, 0, 1),
				new MagicPotRecipe("鋼の剣", new int[] {20, 10, 10, 0}, 20, 2, 1, 3),
				new MagicPotRecipe("鉄の鎧", new int[] {20, 0, 20, 5}, 40, 2, 2, 2),
				new MagicPotRecipe("力の腕輪", new int[] {10, 10, 20, 10}, 60, 2, 3, 2),
				new MagicPotRecipe("闘技場", new int[] {30, 30, 30, 30}, 100, 2, 4, 25),
			};
		}

		// 知識のいらないレシピは初めから覚えている
		public void NewGame()
		{
			state_ = mpotKnowledge_ == 0 ? 1 : 0;
		}

		public void ChangeState(int state)
		{
			state_ = state;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)state_);
		}

		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadShort(stream);
		}
	}
}
