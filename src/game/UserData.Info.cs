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
	// プレゼント、がんばり・満足
	public partial class UserData
	{
		public const int PUTUP_BONUS_STEP = 10;	// がんばりがこれだけ貯まるごとに能力値がすべて1上がる
		// 最後に上がった気持ち {がんばり, 満足} (Draw_mentalUp が描く)
		public static int[] mentalUp_ = new int[2];

		// 持っているアイテムを1つ使う (冒険者へのプレゼント、施設の強化): 在庫が減り、なくなれば一覧から消える。
		// 効き目 (回復、能力値、魔法) はプレゼントの演出 (SubForm.SetPresentParam) が出す
		public void PresentItem(ItemData itemData, Vector list)
		{
			itemData.SubItem();
			itemData.new_ = false;
			if (itemData.haveNum_ <= 0) {
				list.RemoveElement(itemData);
			}
			RefreshNewItem();
		}

		public static SubForm SetMedalParam(CharacterData cd, int putUp, int niconico)
		{
			return SetMedalParam(cd, putUp, niconico, false);
		}

		// がんばり・満足を上げる (medal: 勲章も1つ)。がんばりが PUTUP_BONUS_STEP の区切りを越えたら能力値が上がり、
		// その演出 (TYPE_CHARA_PUTUP_BONUS) を返す; 呼び出し元が charaData_ を入れて積む。越えなければ null
		public static SubForm SetMedalParam(CharacterData cd, int putUp, int niconico, bool medal)
		{
			mentalUp_[0] = putUp;
			mentalUp_[1] = niconico;
			int bonus = (cd.putUp_ + putUp) / PUTUP_BONUS_STEP - cd.putUp_ / PUTUP_BONUS_STEP;
			cd.putUp_ += putUp;
			cd.niconicoValue_ += niconico;
			if (medal) {
				cd.medalNum_++;
			}
			if (bonus <= 0) {
				return null;
			}
			// [0 前, 1 後, 2 差][HP, 攻撃力, 防御力, 魔力]
			int[][] p = CharacterData.charaEquipParam[0];
			cd.UpdateBattleParam();
			p[0] = (int[])cd.equipParam_.Clone();
			for (int i = 0; i < CharacterData.BP_NAME.Length; i++) {
				cd.AddTUseValue(i, bonus);
			}
			p[1] = (int[])cd.equipParam_.Clone();
			for (int i = 0; i < p[2].Length; i++) {
				p[2][i] = p[1][i] - p[0][i];
			}
			return new SubForm(SubForm.TYPE_CHARA_PUTUP_BONUS);
		}

		// 気持ちが上がった様子 (勲章授与式、マイホーム完成、プレゼントの2ページ目 page 1 に、下の箱 y 139-202 へ):
		// 名前、次に がんばり、満足 の今の値と上がった分が frame 10, 20 で順に出る
		public void Draw_mentalUp(Graphics g, int page, int frame, CharacterData charaData)
		{
			if (page == 0) {
				return;
			}
			g.SetColor(SubForm.SC_WINDOW_BTM_BLACK);
			g.DrawString(MyFormBase.LT("<0>さんの", charaData.GetName()), 120, 146, Graphics.CENTER);
			string[] names = { "がんばり", "満足" };
			int[] values = { charaData.putUp_, charaData.niconicoValue_ };
			for (int i = 0; i < names.Length; i++) {
				if (frame < (i + 1) * 10) {
					break;
				}
				int y = 164 + i * 18;
				g.SetColor(SubForm.SC_WINDOW_BTM_BLACK);
				g.DrawString(names[i], 50, y);
				g.DrawString(string.Empty + values[i], 150, y, Graphics.RIGHT);
				if (mentalUp_[i] > 0) {
					g.SetColor(SubForm.SC_WINDOW_RED);
					g.DrawString("+" + mentalUp_[i], 190, y, Graphics.RIGHT);
				}
			}
		}
	}
}
