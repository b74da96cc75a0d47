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
	// 施設の強化
	public partial class UserData
	{
		// アイテムで TSTRENBONUS_ITEMNUM 回強化したら強化ボーナスの窓を出す (true: 出した、数え直す)
		public bool ChTenantStrenBonusWindow(Tenant tenant)
		{
			if (tenant.strenBonusData[Tenant.TSTRENBONUS_ITEM] < Tenant.TSTRENBONUS_ITEMNUM)
			{
				return false;
			}
			SubForm sub = new SubForm(SubForm.TYPE_TENANT_STREN_BONUS);
			sub.tenant_ = tenant;
			sub.tenantData_ = tenant.GetTenantData();
			sub.value1_ = Tenant.TSTRENBONUS_ITEM;
			apdat_.Push(sub);
			return true;
		}

		// 週ごと: マイホームを欲しがる冒険者を探す。月末: マイホームの住人の税金 (モンスターで稼いだ分の1割と Lv ごとに 20G)、
		// 明細 (MYHOME_TAX) を見せてから受け取る (TAX_INCOME)
		public void Update_myHome(bool monthEnd)
		{
			Update_residentFlg(true);
			bool tax = false;
			for (int i = 0; i < apdat_.characterData_.Length && monthEnd; i++)
			{
				CharacterData cd = apdat_.characterData_[i];
				if (cd.state_ != 0 && cd.myHouse_[2] == 1)
				{
					cd.taxMoney_ += cd.GetLv() * 20 + cd.monsterMoney_ / 10;
					tax = true;
				}
			}
			if (tax)
			{
				apdat_.Push(new SubForm(SubForm.TYPE_TAX_INCOME));
				apdat_.Push(new SubForm(SubForm.TYPE_MYHOME_TAX));
			}
		}

		public void Draw_tenantStrength(Graphics g, TenantData tenantData, int frame)
		{
			Draw_tenantStrength(g, tenantData, frame, false);
		}

		// 強化・レベルアップの前後の値 (TenantData.tenantItemParam) を数えあげて見せる; frame < 0 はまだ出さない
		// flag: アイテムで強化した (見出しが変わる)
		public void Draw_tenantStrength(Graphics g, TenantData tenantData, int frame, bool flag)
		{
			if (frame < 0)
			{
				return;
			}
			g.SetColor(SubForm.SC_WINDOW_BTM_BLACK);
			g.DrawString(flag ? tenantData.name_ + "が強化されました!" : tenantData.name_ + " レベル" + tenantData.lv_, 120, 118, Graphics.CENTER);
			for (int i = 0; i < TenantData.TENANTITEM_NAME.Length; i++)
			{
				int y = 148 + i * 18;
				int before = TenantData.tenantItemParam[0][i], after = TenantData.tenantItemParam[1][i];
				int v = GameUtil.RateConvert(frame, 10, 30, before, after, true);
				g.SetColor(SubForm.SC_WINDOW_BLUE);
				g.DrawString(TenantData.TENANTITEM_NAME[i], 40, y);
				g.SetColor(SubForm.SC_WINDOW_BTM_BLACK);
				g.DrawString(i == 0 ? form.MyFormBase.YEN("G", before) : "" + before, 130, y, Graphics.RIGHT);
				g.DrawString("→", 140, y);
				g.DrawString(i == 0 ? form.MyFormBase.YEN("G", v) : "" + v, 200, y, Graphics.RIGHT);
				if (frame >= 30 && after > before)
				{
					g.SetColor(SubForm.SC_WINDOW_RED);
					g.DrawString("UP", 204, y);
				}
			}
		}

		// 強化ボーナス (82): 0 ページ目は施設、1 ページ目は喜ぶ冒険者たちと人気
		public void Draw_tenantStrenBonus(Graphics g, TenantData tenantData, Vector list, int frame, int frame2, int page)
		{
			apdat_.DrawWindow(g, 222, SubForm.DEF_WSIZE_W5, 0, "強化ボーナス");
			apdat_.DrawBox(g, 15, 139, 224, 202);
			g.SetColor(SubForm.SC_WINDOW_BTM_BLACK);
			if (page == 0)
			{
				g.DrawString(tenantData.name_ + "を", 120, 90, Graphics.CENTER);
				g.DrawString(Tenant.TSTRENBONUS_ITEMNUM + "回強化しました!", 120, 108, Graphics.CENTER);
			}
			else
			{
				g.DrawString("冒険者たちが喜んでいます!", 120, 90, Graphics.CENTER);
				g.DrawString("街の人気が上がります", 120, 108, Graphics.CENTER);
			}
			for (int i = 0; i < list.Size() && i < 3; i++)
			{
				CharacterData cd = (CharacterData)list.ElementAt(i);
				int y = 148 + i * 18;
				int imgCnt = page == 1 ? frame2 % 16 / 4 : 0;
				SetDispPlayerData(0, cd.GetJob().GetImgId(cd), imgCnt, 1, frame2);
				DrawDispPlayer(g, 50, y + 16, cd.GetWeapon().id_, imgCnt);
				g.SetColor(SubForm.SC_WINDOW_BTM_BLACK);
				g.DrawString(cd.GetName(), 70, y);
			}
			if (frame >= 40)
			{
				Draw_btmCursor(g, 120, 206, frame);
			}
		}
	}
}
