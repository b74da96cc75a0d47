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
	// 魔法のツボ (41-47) と万屋おじさん (59)
	public partial class SubForm
	{
		static readonly string[] MPOT_OBJNAME = { "アイテム", "武器", "防具", "装飾品", "施設" };
		static readonly int[] MPOT_COLX = { 116, 138, 166, 201 };	// レシピ2頁の列 (中央)

		private void _drawShop(Graphics g)
		{
			int x, y, cx, cy;
			if (type_ == TYPE_DEVELMP_TOP)
			{
				// ツボの中身; 左右で 素材を入れる / 道具を作る
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "魔法のツボ");
				apdat_.DrawBox(g, 17, TYPE_TENANT_INFO, 219, 184);
				Draw_mpotState(g, 80);
				y = 158;
				Draw_btmMsg_touch(g, "素材を入れる", 70, y, select_ == 0, select_ == 0, 0);
				Draw_btmMsg_touch(g, "道具を作る", 170, y, select_ == 1, select_ == 1, 1);
				y = 198;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(select_ == 0 ? "道具をツボに入れて力をためます" : "ためた力でレシピの物を作ります", 120, y, 2);
			}
			else if (type_ == TYPE_DEVELMP_ITEMSELECT)
			{
				// 入れる道具の一覧 (5行)
				int cap = UserData.MPOTP_CAPACITY[udat_.mpotParam_[(int)UserData.MGP.capacity]];
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT("素材を入れる <0>/<1>", udat_.mpotParam_[(int)UserData.MGP.create] + "\t" + cap));
				apdat_.DrawBox(g, 17, TYPE_TENANT_INFO, 219, 184);
				y = TYPE_CHARA_ITEM_EFFECT;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("名前", 30, y);
				g.DrawString("所持", 185, y);
				x = 30;
				y = TYPE_TP_LOCKOFF;
				for (int i = scrollValue_; i < ary1.Size() && i < scrollValue_ + 5; i++)
				{
					ItemData item = (ItemData)ary1.ElementAt(i);
					cy = y + (i - scrollValue_) * 19;
					Draw_mpotRow(g, x, cy, i);
					Draw_icon(g, x, cy - 2, TYPE_ICON_ITEM, item.icon_);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(item.name_, x + 20, cy);
					g.DrawString(item.haveNum_, 210, cy, Graphics.RIGHT);
				}
				apdat_.DrawVerticalScroll2(g, 221, TYPE_SHOPPING_TENANT, 4, DEF_WSIZE_W2, scrollValue_, ary1.Size() - 1, 5);
				if (ary1.Size() > 0)
				{
					// 選んだ道具で上がる力
					int[] v = ((ItemData)ary1.ElementAt(select_)).mpotValue_;
					Draw_mpotValues(g, 199, v);
				}
			}
			else if (type_ == TYPE_DEVELMP_RecipeSelect)
			{
				// レシピ一覧: 1頁 名前と要る知識, 2頁 要るツボの力
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT("レシピ <0>/2", page_ + 1));
				apdat_.DrawBox(g, 17, TYPE_TENANT_INFO, 219, 184);
				Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);
				y = TYPE_CHARA_ITEM_EFFECT;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("名前", 30, y);
				if (page_ == 0)
				{
					g.DrawString("知識", 185, y);
				}
				else
				{
					for (int k = 0; k < 4; k++)
					{
						g.DrawString(UserData.MPOTP_ELEMENTNAME[k], MPOT_COLX[k], y, 2);
					}
				}
				x = 30;
				y = TYPE_TP_LOCKOFF;
				for (int i = scrollValue_; i < ary1.Size() && i < scrollValue_ + 5; i++)
				{
					MagicPotRecipe recipe = (MagicPotRecipe)ary1.ElementAt(i);
					cy = y + (i - scrollValue_) * 19;
					Draw_mpotRow(g, x, cy, i);
					g.SetColor(SC_WINDOW_BLACK);
					if (recipe.state_ == 0)
					{
						g.DrawString("？？？", x + 20, cy);
					}
					else
					{
						Draw_recipeIcon(g, x, cy - 2, recipe);
						g.DrawString(recipe.name_, x + 20, cy);
					}
					if (page_ == 0)
					{
						g.DrawString(recipe.mpotKnowLedge_, 210, cy, Graphics.RIGHT);
					}
					else
					{
						for (int k = 0; k < 4; k++)
						{
							g.SetColor(udat_.mpotParam_[(int)UserData.MGP.hp + k] < recipe.mpotParam_[k] ? SC_WINDOW_RED : SC_WINDOW_BLACK);
							g.DrawString(recipe.mpotParam_[k], MPOT_COLX[k], cy, 2);
						}
					}
				}
				apdat_.DrawVerticalScroll2(g, 221, TYPE_SHOPPING_TENANT, 4, DEF_WSIZE_W2, scrollValue_, ary1.Size() - 1, 5);
				MagicPotRecipe sel = (MagicPotRecipe)ary1.ElementAt(select_);
				g.SetColor(SC_WINDOW_BLACK);
				if (sel.state_ == 0)
				{
					g.DrawString(LT("知識が<0>になると覚えます", sel.mpotKnowLedge_), 120, 199, 2);
				}
				else
				{
					g.DrawString(LT("<0>を作ります", MPOT_OBJNAME[sel.objType_]), 120, 199, 2);
				}
			}
			else if (type_ == TYPE_DEVELMP_ANIME1)
			{
				// 道具がツボに落ちて、ツボの力が上がる
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "魔法のツボ");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LT("<0>を入れました", itemData_.name_), 120, 70, 2);
				g.DrawImage(apdat_.resEvent_.img[17], 96, 100);	// ツボ
				if (frame_ < MPOT_ANIME_TIME1[1])
				{
					cy = GameUtil.RateConvert(frame_, MPOT_ANIME_TIME1[0], MPOT_ANIME_TIME1[1], 84, 100, true);
					Draw_icon(g, 112, cy, TYPE_ICON_ITEM, itemData_.icon_);
				}
				else if (frame_ < MPOT_ANIME_TIME1[2])
				{
					apdat_.DrawSeb(g, 120, 104, apdat_.resEffect_.seb[6], apdat_.resEffect_.img[6], (frame_ - MPOT_ANIME_TIME1[1]) % 12 / 4);
				}
				else if (UserData.MPOT_FUKIDASHI != null)
				{
					apdat_.Draw_fukidashi(g, UserData.MPOT_FUKIDASHI, 170, 96);
				}
				udat_.Draw_mporThrow(g, frame_ - MPOT_ANIME_TIME1[2]);
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_DEVELMP_OPEN_PARAM)
			{
				// 時がたって素材がとけ、ツボの力と知識が上がる (行ごとに数える)
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "魔法のツボ");
				apdat_.DrawBox(g, 17, TYPE_TENANT_INFO, 219, 184);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("ツボの中で素材がとけました！", 120, 80, 2);
				int f = frame_ - CHARAPUTUP_ANIME_TIME_OPEN[0];
				for (int i = 0; i < UserData.MPOTINDEX.Length; i++)
				{
					int idx = UserData.MPOTINDEX[i];
					cy = 104 + i * 15;
					int num = GameUtil.RateConvert_countAnime(f, i * 6, i * 6 + 12, UserData.mpParam[0][idx], UserData.mpParam[1][idx], true);
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString(idx < 4 ? UserData.MPOTP_ELEMENTNAME[idx] : "知識", 50, cy);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(num, 150, cy, Graphics.RIGHT);
					if (f >= i * 6 && UserData.mpParam[2][idx] != 0)
					{
						g.DrawString("+" + UserData.mpParam[2][idx], 160, cy);
					}
				}
				if (frame_ >= CHARAPUTUP_ANIME_TIME_OPEN[CHARAPUTUP_ANIME_TIME_OPEN.Length - 1])
				{
					Draw_btmCursor(g);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_DEVELMP_GETRECIPE || type_ == TYPE_DEVELMP_CREATE)
			{
				// 新しいレシピ / レシピの物を作る (要る力とツボの力)
				MagicPotRecipe recipe = magicPotRecipe_;
				bool create = type_ == TYPE_DEVELMP_CREATE;
				apdat_.DrawWindow(g, 200, DEF_WSIZE_H6, 0, create ? "魔法のツボ" : "新しいレシピ");
				apdat_.DrawBox(g, 27, 60, 213, 190);
				int ww = 20 + g.GetFont(null).StringWidth(recipe.name_);
				y = 68;
				Draw_recipeIcon(g, 120 - ww / 2, y, recipe);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(recipe.name_, 120 - ww / 2 + 20, y + 3);
				g.DrawString(create ? LT("(<0>) を作ります", MPOT_OBJNAME[recipe.objType_]) : "のレシピを覚えました！", 120, y + 24, 2);
				y = 118;
				g.DrawString("要る力", 120, y, Graphics.RIGHT);
				g.DrawString("ツボ", 180, y, Graphics.RIGHT);
				for (int k = 0; k < 4; k++)
				{
					cy = y + 14 + k * 14;
					int have = udat_.mpotParam_[(int)UserData.MGP.hp + k];
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString(UserData.MPOTP_ELEMENTNAME[k], 40, cy);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(recipe.mpotParam_[k], 120, cy, Graphics.RIGHT);
					g.SetColor(have < recipe.mpotParam_[k] ? SC_WINDOW_RED : SC_WINDOW_BLACK);
					g.DrawString(have, 180, cy, Graphics.RIGHT);
				}
				if (create && !udat_.ChPayMagicPotPoint(recipe))
				{
					g.SetColor(SC_WINDOW_RED);
					g.DrawString("ツボの力が足りません", 120, 196, 2);
				}
				else
				{
					Draw_btmMsg(g, create ? "作る" : "了解", 194, true, frame_ > 6);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_MANYAPPEAHUMAN)
			{
				// 万屋おじさんが歩いてきて、あいさつ
				CharacterData cd = (CharacterData)ary1.ElementAt(0);
				apdat_.DrawWindow(g, 200, DEF_WSIZE_H5, 0, "万屋おじさん");
				apdat_.DrawBox(g, 27, 95, 213, 170);
				cx = GameUtil.RateConvert(frame_, 0, MANYHUMAN_ANIME[0], 200, 120, true);
				cy = 140;
				UserData.SetDispPlayerData(frame_ < MANYHUMAN_ANIME[0] ? 8 : 0, cd.GetJob().GetImgId(cd), frame_ % 16 / 4, 1, frame_);
				UserData.DrawDispPlayer(g, cx, cy, -1, 0);
				if (frame_ >= MANYHUMAN_ANIME[0])
				{
					apdat_.Draw_fukidashi(g, "まいど！", 120, 104);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LT("<0>さんがやってきました！", LT(cd.GetName())), 120, 148, 2);
				}
				if (frame_ >= MANYHUMAN_ANIME[MANYHUMAN_ANIME.Length - 1])
				{
					Draw_btmCursor(g, 200, 166);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
		}

		// ツボの中身: 知識、素材の数、4つの力
		private void Draw_mpotState(Graphics g, int y)
		{
			int[] p = udat_.mpotParam_;
			g.SetColor(SC_WINDOW_BLUE);
			g.DrawString("知識", 40, y);
			g.DrawString("素材", 130, y);
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(p[(int)UserData.MGP.mat], 100, y, Graphics.RIGHT);
			g.DrawString(LT("<0>/<1>", p[(int)UserData.MGP.create] + "\t" + UserData.MPOTP_CAPACITY[p[(int)UserData.MGP.capacity]]), 200, y, Graphics.RIGHT);
			for (int k = 0; k < 4; k++)
			{
				int cx = 40 + k / 2 * 90;
				int cy = y + 24 + k % 2 * 20;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString(UserData.MPOTP_ELEMENTNAME[k], cx, cy);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(p[(int)UserData.MGP.hp + k], cx + 60, cy, Graphics.RIGHT);
			}
		}

		// 4つの力を1行に "体力+2 .."
		private void Draw_mpotValues(Graphics g, int y, int[] v)
		{
			string s = UserData.MPOTP_ELEMENTNAME[0] + "+" + v[0];
			for (int k = 1; k < 4; k++)
			{
				s += " " + UserData.MPOTP_ELEMENTNAME[k] + "+" + v[k];
			}
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(s, 120, y, 2);
		}

		// 一覧の行: 選んでいれば色とカーソル; タッチ 0x20000|行
		private void Draw_mpotRow(Graphics g, int cx, int cy, int i)
		{
			if (i == select_)
			{
				g.SetColor(SC_WINDOW_SELECT);
				g.FillRect(cx - 7, cy - 2, 191, 16);
				apdat_.resCom_.seb[21].Draw(g, cx - 9, cy + 8, apdat_.resCom_.img);
			}
			GameView.AddTouch(g, 11, cx - 7, cy - 2, 191, 16, (int)GapTag.Tactile | i, TouchOption.Create(16).Margin(TYPE_QUEST_INFO, TYPE_QUEST_INFO, 0, 0));
		}

		// レシピで作る物のアイコン (施設は無し)
		private static void Draw_recipeIcon(Graphics g, int x, int y, MagicPotRecipe recipe)
		{
			AppData ap = AppData.GetInstance();
			int id = recipe.objDataId_;
			if (recipe.objType_ == 0)
			{
				Draw_icon(g, x, y, TYPE_ICON_ITEM, ap.itemData_[id].icon_);
			}
			else if (recipe.objType_ == 1)
			{
				Draw_icon(g, x, y, TYPE_ICON_WEAPON, ap.weaponData_[id].icon_);
			}
			else if (recipe.objType_ == 2)
			{
				Draw_icon(g, x, y, TYPE_ICON_ARMOUR, ap.armourData_[id].icon_);
			}
			else if (recipe.objType_ == 3)
			{
				Draw_icon(g, x, y, TYPE_ICON_ACCESSORY, ap.accessoryData_[id].icon_);
			}
		}
	}
}
