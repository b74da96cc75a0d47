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
		// 店の在庫を1つ買う (お金が足りるかは画面が確かめる); 売り切れたら list から外す
		public void BuyItem(ItemData itemData, Vector list)
		{
			apdat_.SubMoney(itemData.price_, 1);	// 1 お店
			itemData.restNum_--;
			itemData.AddItem();
			if (itemData.restNum_ <= 0)
			{
				list.RemoveElement(itemData);
			}
		}

		// 1つを半値で売る; 無くなったら list から外す
		public void SellItem(ItemData itemData, Vector list)
		{
			apdat_.AddMoney(itemData.price_ / 2, 1);	// 1 お店
			itemData.SubItem();
			if (itemData.haveNum_ <= 0)
			{
				list.RemoveElement(itemData);
			}
		}
	}
}
