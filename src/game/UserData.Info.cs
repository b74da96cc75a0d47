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
	// プレゼント、がんばり・にこにこ
	public partial class UserData
	{
		// 持っているアイテムを1つ渡す: 在庫が減り、なくなれば一覧から消える
		public void PresentItem(ItemData itemData, Vector list)
		{
			itemData.haveNum_--;
			if (itemData.haveNum_ <= 0) {
				list.RemoveElement(itemData);
			}
		}

		public static SubForm SetMedalParam(CharacterData cd, int putUp, int niconico)
		{
			return SetMedalParam(cd, putUp, niconico, false);
		}

		public static SubForm SetMedalParam(CharacterData cd, int putUp, int niconico, bool medal)
		{
			cd.putUp_ += putUp;
			cd.niconicoValue_ += niconico;
			if (medal) {
				cd.medalNum_++;
			}
			return null;
		}

		// がんばり・にこにこが上がったことを示す
		public void Draw_mentalUp(Graphics g, int page, int frame, CharacterData charaData)
		{
			g.SetColor(SubForm.SC_WINDOW_BTM_BLACK);
			g.DrawString(charaData.GetName() + "さんの", 120, 160, Graphics.CENTER);
			g.DrawString("がんばり " + charaData.putUp_ + "  にこにこ " + charaData.niconicoValue_, 120, 176, Graphics.CENTER);
		}
	}
}
