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
	// お店: アイテムの購入と売却
	public partial class UserData
	{
		public void BuyItem(ItemData itemData, Vector list)
		{
			throw new NotImplementedException("BuyItem");
		}

		public void SellItem(ItemData itemData, Vector list)
		{
			throw new NotImplementedException("SellItem");
		}
	}
}
