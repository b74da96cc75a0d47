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
	// 建設の窓 (21)
	public partial class SubForm
	{
		// ページ: 0 お店, 1 住宅・飾り, 2 道と整備 (-1 撤去, -2 移動)
		public static readonly string[] BUILD_PAGE_NAME = { "お店", "住宅・飾り", "道・整備" };
		public static readonly string[] BUILD_SP_NAME = { "撤去", "移動" };
		public const int BUILD_MOVE_COST = 300;

		// 建てられる施設の一覧 (3ページ)
		private void InitBuildList()
		{
			buildList_ = new Vector[BUILD_PAGE_NAME.Length];
			for (int i = 0; i < buildList_.Length; i++)
			{
				buildList_[i] = new Vector();
			}
			for (int i = 0; i < apdat_.tenantData_.Length; i++)
			{
				TenantData td = apdat_.tenantData_[i];
				if (td.state_ != 2)
				{
					continue;
				}
				if (td.type_ == 3 || td.type_ == 8)
				{
					buildList_[0].AddElement(new JInteger(td.id_));
				}
				else if (td.type_ == 13 || td.type_ == 2)
				{
					buildList_[1].AddElement(new JInteger(td.id_));
				}
				else if (td.type_ == 6)
				{
					buildList_[2].AddElement(new JInteger(td.id_));
				}
			}
			buildList_[2].AddElement(new JInteger(-1));
			buildList_[2].AddElement(new JInteger(-2));
			UpdateSoftKeyBuildWIndow(buildList_[0].Size() > 0 ? ((JInteger)buildList_[0].ElementAt(0)).IntValue() : -1);
		}

		// 名前と建築費: 撤去はただ、移動は BUILD_MOVE_COST
		private void _drawBuild(Graphics g)
		{
			apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT("建設 <0>/3", (long)(page_ + 1)));
			apdat_.DrawBox(g, 17, TYPE_TENANT_INFO, 219, 184);
			Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);
			int y = TYPE_CHARA_ITEM_EFFECT;
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(BUILD_PAGE_NAME[page_], 30, y);
			g.DrawString("費用", 210, y, 4);
			y = TYPE_TP_LOCKOFF;
			Vector list = buildList_[page_];
			int cost = 0;
			for (int i = scrollValue_; i < list.Size() && i < scrollValue_ + 5; i++)
			{
				int id = ((JInteger)list.ElementAt(i)).IntValue();
				int cy = y + (i - scrollValue_) * 19;
				if (i == select_)
				{
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(23, cy - 2, 191, 16);
					apdat_.resCom_.seb[21].Draw(g, 21, cy + 8, apdat_.resCom_.img, -1);
				}
				GameView.AddTouch(g, 11, 23, cy - 2, 191, 16, (int)GapTag.Tactile | i);
				string name;
				int c;
				if (id < 0)
				{
					name = BUILD_SP_NAME[-id - 1];
					c = id == -2 ? BUILD_MOVE_COST : 0;
				}
				else
				{
					TenantData td = apdat_.tenantData_[id];
					Draw_icon(g, 30, cy - 2, 9, td.icon_);
					name = td.name_ + (td.new_ ? " NEW" : "");
					c = td.GetBuildCost();
				}
				if (i == select_)
				{
					cost = c;
				}
				g.SetColor(c > apdat_.save_.lngs[0] ? SC_WINDOW_RED : SC_WINDOW_BLACK);
				g.DrawString(name, 50, cy);
				g.DrawString(YEN("G", c), 210, cy, 4);
			}
			apdat_.DrawVerticalScroll2(g, 221, TYPE_SHOPPING_TENANT, 4, DEF_WSIZE_W2, scrollValue_, list.Size() - 1, 5);
			// 所持金と、足りないときの知らせ
			y = 199;
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString("所持金", 30, y);
			g.DrawString(YEN("G", apdat_.save_.lngs[0]), 210, y, 4);
			if (select_ < list.Size() && cost > apdat_.save_.lngs[0])
			{
				g.SetColor(SC_WINDOW_RED);
				g.DrawString("お金が足りません", 120, y - 16, 2);
			}
		}
	}
}
