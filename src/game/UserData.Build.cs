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
		public bool ChTenantStrenBonusWindow(Tenant tenant)
		{
			throw new NotImplementedException("ChTenantStrenBonusWindow");
		}

		public void Draw_tenantStrength(Graphics g, TenantData tenantData, int frame)
		{
			Draw_tenantStrength(g, tenantData, frame, false);
		}

		public void Draw_tenantStrength(Graphics g, TenantData tenantData, int frame, bool flag)
		{
			throw new NotImplementedException("Draw_tenantStrength");
		}

		public void Draw_tenantStrenBonus(Graphics g, TenantData tenantData, Vector list, int frame, int frame2, int page)
		{
			throw new NotImplementedException("Draw_tenantStrenBonus");
		}
	}
}
