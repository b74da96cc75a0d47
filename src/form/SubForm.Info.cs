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
	// 街の情報 (34-40) と冒険者の画面 (63-73)
	public partial class SubForm
	{
		// 冒険者一覧 (35, 40) のページの見出し
		static readonly string[][] MEMBERLIST_HEAD = {
			new string[] { "職業", "Lv" }, new string[] { "がんばり", "満足" }, new string[] { "攻撃力", "防御力" }, new string[] { "勲章", "住居" },
		};
		// プレゼントの品の種類 (64 のページ)
		static readonly string[] PRESENT_TAB = { "武器", "鎧", "盾・帽子", "装飾品", "アイテム" };

		private void _drawInfo(Graphics g)
		{
			if (type_ == TYPE_INFO_TOWN)
			{
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "街の情報");
				apdat_.DrawBox(g, 17, TYPE_TENANT_INFO, 219, 184);
				int people = 0;
				for (int i = 0; i < apdat_.characterData_.Length; i++)
				{
					if (apdat_.characterData_[i].state_ != 0)
					{
						people++;
					}
				}
				string[] names = { "街の名前", "街ランク", "人気", "冒険者", "施設", "所持金", "街ポイント" };
				string[] values = { apdat_.save_.strs[0], LT("ランク<0>", udat_.nowRank_ + 1), string.Empty + udat_.townPopuarPoint_,
					LT("<0>人", people), LT("<0>軒", udat_.tenantList_.Size()), YEN("G", apdat_.save_.lngs[0]), LT("<0>pt", udat_.townPoint_) };
				for (int i = 0; i < names.Length; i++)
				{
					int y = 79 + i * 15;
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString(names[i], 30, y);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(values[i], 210, y, Graphics.RIGHT);
				}
				Draw_btmMsg_touch(g, "施設の一覧", 120, 195, true, true, 0);
			}
			else if (type_ == TYPE_INFO_TENANT)
			{
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "施設の一覧");
				apdat_.DrawBox(g, 17, TYPE_TENANT_INFO, 219, 184);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("施設", 30, TYPE_CHARA_ITEM_EFFECT);
				g.DrawString("今年の収支", 210, TYPE_CHARA_ITEM_EFFECT, Graphics.RIGHT);
				for (int i = scrollValue_; i < ary1.Size() && i < scrollValue_ + 5; i++)
				{
					Tenant t = (Tenant)ary1.ElementAt(i);
					TenantData td = apdat_.tenantData_[t.tenantDataId_];
					int cy = Draw_infoRow(g, i, TYPE_TP_LOCKOFF + (i - scrollValue_) * 19, 16);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(td.name_, 30, cy);
					g.DrawString(LT("Lv<0>", td.lv_), 130, cy);
					g.DrawString(YEN("G", t.GetRecordIncome()), 210, cy, Graphics.RIGHT);
				}
				apdat_.DrawVerticalScroll2(g, 221, TYPE_SHOPPING_TENANT, 4, 111, scrollValue_, ary1.Size() - 1, 5);
				Draw_btmMsg(g, "選んだ施設へ移動します", 197, false, false);
			}
			else if (type_ == TYPE_INFO_MEMBERLIST || type_ == 40)
			{
				int pages = type_ == 40 ? 3 : 4;
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT(type_ == 40 ? "プレゼント <0>/<1>" : "冒険者 <0>/<1>", (page_ + 1) + "\t" + pages));
				apdat_.DrawBox(g, 17, TYPE_TENANT_INFO, 219, 184);
				Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("名前", 30, TYPE_CHARA_ITEM_EFFECT);
				g.DrawString(MEMBERLIST_HEAD[page_][0], 160, TYPE_CHARA_ITEM_EFFECT, Graphics.RIGHT);
				g.DrawString(MEMBERLIST_HEAD[page_][1], 210, TYPE_CHARA_ITEM_EFFECT, Graphics.RIGHT);
				for (int i = scrollValue_; i < ary1.Size() && i < scrollValue_ + 5; i++)
				{
					CharacterData cd = (CharacterData)ary1.ElementAt(i);
					int cy = Draw_infoRow(g, i, TYPE_TP_LOCKOFF + (i - scrollValue_) * 19, 16);
					if (cd.new_)
					{
						g.DrawImage(apdat_.resCom_.img[147], 10, cy + 2);
					}
					Draw_charaBackRect(g, 29, cy - 2, 16, 16);
					Draw_charaClip(g, 29, cy - 1, cd.GetJob().GetImgId(cd), 1, 15, 14);
					string[] v = {
						cd.GetJob().name_, string.Empty + cd.GetLv(), string.Empty + cd.putUp_, string.Empty + cd.niconicoValue_,
						string.Empty + cd.equipParam_[1], string.Empty + cd.equipParam_[2], string.Empty + cd.medalNum_, cd.myHouse_[2] != 0 ? "あり" : "なし",
					};
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(cd.GetName(), 48, cy);
					g.DrawString(v[page_ * 2], 160, cy, Graphics.RIGHT);
					g.DrawString(v[page_ * 2 + 1], 210, cy, Graphics.RIGHT);
				}
				apdat_.DrawVerticalScroll2(g, 221, TYPE_SHOPPING_TENANT, 4, 111, scrollValue_, ary1.Size() - 1, 5);
				Draw_btmMsg(g, type_ == 40 ? "プレゼントする冒険者を選んでください" : "冒険者を選ぶと詳しい情報", 197, false, false);
			}
			else if (type_ == TYPE_INFO_INCOME)
			{
				// 今月 (page 0) / 今年 (page 1) の種類ごとの収入と支出
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT(page_ == 0 ? "今月の収支 <0>/2" : "今年の収支 <0>/2", page_ + 1));
				apdat_.DrawBox(g, 17, TYPE_TENANT_INFO, 219, 184);
				Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("収入", 150, TYPE_CHARA_ITEM_EFFECT, Graphics.RIGHT);
				g.DrawString("支出", 210, TYPE_CHARA_ITEM_EFFECT, Graphics.RIGHT);
				int month = apdat_.save_.ints[2];
				int[] total = new int[2];
				for (int k = 0; k < AppData.MONEY_KIND_NUM; k++)
				{
					int[] sum = new int[2];
					for (int m = page_ == 0 ? month : 0; m <= month; m++)
					{
						sum[0] += apdat_.GetMoneyRecord(m, k)[0];
						sum[1] += apdat_.GetMoneyRecord(m, k)[1];
					}
					total[0] += sum[0];
					total[1] += sum[1];
					int y = 83 + k * 18;
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString(AppData.MONEY_KIND_NAME[k], 30, y);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(YEN("G", sum[0]), 150, y, Graphics.RIGHT);
					g.DrawString(YEN("G", sum[1]), 210, y, Graphics.RIGHT);
				}
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("合計", 30, 173);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(YEN("G", total[0]), 150, 173, Graphics.RIGHT);
				g.DrawString(YEN("G", total[1]), 210, 173, Graphics.RIGHT);
				g.DrawString("収支", 30, 197);
				g.SetColor(total[0] >= total[1] ? SC_WINDOW_BLUE : SC_WINDOW_RED);
				g.DrawString((total[0] >= total[1] ? "+" : "-") + YEN("G", System.Math.Abs(total[0] - total[1])), 210, 197, Graphics.RIGHT);
			}
			else if (type_ == TYPE_INFO_ITEM)
			{
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "アイテム");
				apdat_.DrawBox(g, 17, TYPE_TENANT_INFO, 219, 184);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("名前", 30, TYPE_CHARA_ITEM_EFFECT);
				g.DrawString("所持", 210, TYPE_CHARA_ITEM_EFFECT, Graphics.RIGHT);
				for (int i = scrollValue_; i < ary1.Size() && i < scrollValue_ + 5; i++)
				{
					ItemData item = (ItemData)ary1.ElementAt(i);
					int cy = Draw_infoRow(g, i, TYPE_TP_LOCKOFF + (i - scrollValue_) * 19, 16);
					if (item.new_)
					{
						g.DrawImage(apdat_.resCom_.img[147], 10, cy + 2);
					}
					Draw_icon(g, 30, cy - 2, TYPE_ICON_ITEM, item.icon_);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(item.name_, 50, cy);
					g.DrawString(LT("<0>個", item.haveNum_), 210, cy, Graphics.RIGHT);
				}
				apdat_.DrawVerticalScroll2(g, 221, TYPE_SHOPPING_TENANT, 4, 111, scrollValue_, ary1.Size() - 1, 5);
				g.SetColor(SC_WINDOW_BLACK);
				ItemData.Draw_itemExplain(g, (ItemData)ary1.ElementAt(select_), 120, 197);
			}
			else if (type_ == TYPE_INFO_EQUIP)
			{
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT("装備品 <0>/4", page_ + 1));
				Draw_objList(g, arys[page_], CharacterData.EQUIP_NAME[page_]);
			}
		}

		// 一覧の行 i (y cy, 高さ h) の選択の地とカーソル、タッチ (0x20000|i); 文字の y を返す
		private int Draw_infoRow(Graphics g, int i, int cy, int h)
		{
			if (i == select_)
			{
				g.SetColor(SC_WINDOW_SELECT);
				g.FillRect(23, cy - 2, 191, h);
			}
			GameView.AddTouch(g, 11, 3, cy - 2, 231, h, (int)GapTag.Tactile | i);
			if (i == select_)
			{
				apdat_.resCom_.seb[21].Draw(g, 21, cy + 8, apdat_.resCom_.img);
			}
			return cy;
		}

		// 装備品・アイテムの一覧 (4行): アイコン、名前、所持数、価格 (持っていれば 在庫)。下に選んでいる品の能力
		private void Draw_objList(Graphics g, Vector list, string head)
		{
			apdat_.DrawBox(g, 17, TYPE_TENANT_INFO, 219, 184);
			Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(head, 30, TYPE_CHARA_ITEM_EFFECT);
			g.DrawString("所持", 150, TYPE_CHARA_ITEM_EFFECT, Graphics.RIGHT);
			if (list.Size() == 0)
			{
				g.DrawString("持っていません", 120, 120, Graphics.CENTER);
				return;
			}
			if (!(list.ElementAt(0) is ItemData))
			{
				g.DrawString("価格", 210, TYPE_CHARA_ITEM_EFFECT, Graphics.RIGHT);
			}
			for (int i = scrollValue_; i < list.Size() && i < scrollValue_ + 4; i++)
			{
				object o = list.ElementAt(i);
				int[] info = ObjInfo(o);
				int cy = Draw_infoRow(g, i, TYPE_TAX_INCOME + (i - scrollValue_) * 24, 18);
				Draw_icon(g, 30, cy - 3, info[0], info[1]);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(ObjName(o), 50, cy);
				g.DrawString(LT("<0>個", info[2]), 150, cy, Graphics.RIGHT);
				if (info[0] != TYPE_ICON_ITEM)
				{
					g.DrawString(info[2] > 0 ? "在庫" : YEN("G", info[3]), 210, cy, Graphics.RIGHT);
				}
			}
			apdat_.DrawVerticalScroll2(g, 221, TYPE_SHOPPING_TENANT, 4, 111, scrollValue_, list.Size() - 1, 4);
			object sel = list.ElementAt(System.Math.Min(select_, list.Size() - 1));
			g.SetColor(SC_WINDOW_BLACK);
			if (sel is ItemData)
			{
				ItemData.Draw_itemExplain(g, (ItemData)sel, 120, 197);
			}
			else
			{
				g.DrawString(ParamText(ObjParam(sel)), 120, 197, Graphics.CENTER);
			}
		}

		// 装備品 (0 武器, 1-2 防具, 3 装飾品) の id 番
		private object GetEquip(int kind, int id)
		{
			if (kind == 0)
			{
				return apdat_.weaponData_[id];
			}
			return kind == 3 ? (object)apdat_.accessoryData_[id] : apdat_.armourData_[id];
		}

		private static string ObjName(object o)
		{
			if (o is WeaponData)
			{
				return ((WeaponData)o).name_;
			}
			if (o is ArmourData)
			{
				return ((ArmourData)o).name_;
			}
			if (o is AccessoryData)
			{
				return ((AccessoryData)o).name_;
			}
			return ((ItemData)o).name_;
		}

		// {Draw_icon の種類, アイコン, 所持数, 価格, ランク}
		private static int[] ObjInfo(object o)
		{
			if (o is WeaponData)
			{
				WeaponData w = (WeaponData)o;
				return new int[] { TYPE_ICON_WEAPON, w.icon_, w.haveNum_, w.price_, w.rankQuest_ };
			}
			if (o is ArmourData)
			{
				ArmourData a = (ArmourData)o;
				return new int[] { TYPE_ICON_ARMOUR, a.icon_, a.haveNum_, a.price_, a.rankQuest_ };
			}
			if (o is AccessoryData)
			{
				AccessoryData a = (AccessoryData)o;
				return new int[] { TYPE_ICON_ACCESSORY, a.icon_, a.haveNum_, a.price_, a.rankQuest_ };
			}
			ItemData item = (ItemData)o;
			return new int[] { TYPE_ICON_ITEM, item.icon_, item.haveNum_, item.price_, item.rankQuest_ };
		}

		// 能力 (CharacterData.EP_NAME 順); アイテムは null
		private static int[] ObjParam(object o)
		{
			if (o is WeaponData)
			{
				return ((WeaponData)o).eq_param_;
			}
			if (o is ArmourData)
			{
				return ((ArmourData)o).eq_param_;
			}
			return o is AccessoryData ? ((AccessoryData)o).eq_param_ : null;
		}

		// "攻撃力+10 魔力+2"
		private static string ParamText(int[] p)
		{
			string s = string.Empty;
			for (int i = 0; p != null && i < p.Length; i++)
			{
				if (p[i] != 0)
				{
					s += (s.Length > 0 ? " " : string.Empty) + CharacterData.EP_NAME[i] + (p[i] > 0 ? "+" : string.Empty) + p[i];
				}
			}
			return s;
		}

		// 63-73: 転職、プレゼント、がんばり、装備・アイテムの効果、ジョブ熟練、装備品情報
		private void _draw2_2(Graphics g)
		{
			if (type_ == TYPE_CHARA_JOBCHANGE_ANIME)
			{
				// 転職: JOBCHANGE_ANIME[0] の半ばで新しい職業の姿になる
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "転職");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				bool changed = frame_ >= JOBCHANGE_ANIME[0] / 2;
				JobData job = changed ? jobData_ : charaData_.GetJob();
				UserData.SetDispPlayerData(changed ? 4 : 0, job.GetImgId(charaData_), 0, 2, frame_);
				UserData.DrawDispPlayer(g, 120, 120);
				if (frame_ >= JOBCHANGE_ANIME[0])
				{
					apdat_.Draw_fukidashi(g, UserData.MPOT_FUKIDASHI, 120, 120 - TYPE_DEVELMP_RecipeSelect);
				}
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LT("<0>さんが", charaData_.GetName()), 120, 158, Graphics.CENTER);
				if (changed)
				{
					g.DrawString(LT("<0>になりました!", jobData_.name_), 120, 178, Graphics.CENTER);
				}
				if (frame_ >= JOBCHANGE_ANIME[JOBCHANGE_ANIME.Length - 1])
				{
					Draw_btmCursor(g);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_CHARA_PRESENT_ITEMSELECT)
			{
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT("<0>さんへ <1>/5", charaData_.GetName() + "\t" + (page_ + 1)));
				Draw_objList(g, arys[page_], PRESENT_TAB[page_]);
			}
			else if (type_ == TYPE_CHARA_PRESENT_ITEMSELECT_INFO)
			{
				// 確認: 品、能力、今の装備、代金
				object o = GetEquip(value1_, value2_);
				int[] info = ObjInfo(o);
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "プレゼント");
				apdat_.DrawBox(g, 15, 74, 224, 184);
				Draw_icon(g, 30, 80, info[0], info[1]);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(ObjName(o), 52, 82);
				g.DrawString(ParamText(ObjParam(o)), 30, 104);
				int slot = value1_;
				if (value1_ == 1 || value1_ == 2)
				{
					slot = ((ArmourData)o).type_ == 2 ? 1 : 2;
				}
				int now = charaData_.equipDataId_[slot];
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("今の装備", 30, 126);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(now == -1 ? "装備なし" : ObjName(GetEquip(value1_, now)), 210, 126, Graphics.RIGHT);
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("代金", 30, 148);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(info[2] > 0 ? "在庫から" : YEN("G", info[3]), 210, 148, Graphics.RIGHT);
				g.DrawString(LT("<0>さんにプレゼントしますか?", charaData_.GetName()), 120, 166, Graphics.CENTER);
				Draw_btmMsg_touch(g, "プレゼントする", 120, 195, true, true, 0);
			}
			else if (type_ == TYPE_CHARA_PRESENT_ANIME)
			{
				// 1ページ目: 品が飛んでいき、喜びの言葉; 2ページ目: 気持ちが上がる
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "プレゼント");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				UserData.SetDispPlayerData(page_ == 0 && frame_ < PRESENT_ANIME[0] ? 0 : 4, charaData_.GetJob().GetImgId(charaData_), 0, 2, frame_);
				UserData.DrawDispPlayer(g, 150, 120);
				object o = itemData_ != null ? (object)itemData_ : weaponData_ != null ? (object)weaponData_ : armourData_ != null ? (object)armourData_ : accessoryData_;
				int[] info = ObjInfo(o);
				if (page_ == 0)
				{
					if (frame_ < PRESENT_ANIME[0])
					{
						Draw_icon(g, GameUtil.RateConvert(frame_, 0, PRESENT_ANIME[0], 60, 142, true), 100, info[0], info[1]);
					}
					else
					{
						apdat_.Draw_fukidashi(g, presentMsg_, 150, 120 - TYPE_DEVELMP_RecipeSelect);
					}
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LT("<0>さんに", charaData_.GetName()), 120, 154, Graphics.CENTER);
					g.DrawString(LT("<0>をプレゼントしました", ObjName(o)), 120, 172, Graphics.CENTER);
					if (itemData_ != null && itemData_.recoverValue_ > 0 && frame_ >= PRESENT_ANIME[0])
					{
						g.DrawString(LT("HPが<0>回復!", itemData_.recoverValue_), 120, 190, Graphics.CENTER);
					}
				}
				else
				{
					udat_.Draw_mentalUp(g, page_, frame_ - PRESENT_ANIME[1], charaData_);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_CHARA_PUTUP_BONUS || type_ == TYPE_CHARA_EQUIP_EFFECT)
			{
				// 能力の変化 (前 -> 後, 差) を1行ずつ
				int[][] p = CharacterData.charaEquipParam[type_ == TYPE_CHARA_PUTUP_BONUS ? 0 : 1];
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, type_ == TYPE_CHARA_PUTUP_BONUS ? "がんばり" : "装備");
				apdat_.DrawBox(g, 15, 74, 224, 184);
				g.SetColor(SC_WINDOW_BLACK);
				if (type_ == TYPE_CHARA_PUTUP_BONUS)
				{
					g.DrawString(LT("<0>さんのがんばりで", charaData_.GetName()), 120, 80, Graphics.CENTER);
					g.DrawString("能力が上がりました!", 120, 96, Graphics.CENTER);
				}
				else
				{
					g.DrawString(LT("<0>さんが", charaData_.GetName()), 120, 80, Graphics.CENTER);
					g.DrawString(LT("<0>を装備しました!", ObjName(GetEquip(value1_, value2_))), 120, 96, Graphics.CENTER);
				}
				for (int i = 0; i < p[0].Length; i++)
				{
					if (frame_ < CHARAPUTUP_ANIME_TIME[0] + i * 6)
					{
						break;
					}
					int y = 116 + i * 16;
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString(CharacterData.EP_NAME[i], 40, y);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(p[0][i] + " → " + p[1][i], 160, y, Graphics.RIGHT);
					if (p[2][i] != 0)
					{
						g.SetColor(p[2][i] > 0 ? SC_WINDOW_RED : SC_WINDOW_BLUE);
						g.DrawString((p[2][i] > 0 ? "+" : string.Empty) + p[2][i], 205, y, Graphics.RIGHT);
					}
				}
				if (frame_ >= CHARAPUTUP_ANIME_TIME[CHARAPUTUP_ANIME_TIME.Length - 2])
				{
					Draw_btmCursor(g);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_CHARA_ITEM_EFFECT)
			{
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "アイテムの効果");
				apdat_.DrawBox(g, 15, 74, 224, 184);
				Draw_icon(g, 112, 90, TYPE_ICON_ITEM, itemData_.icon_);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LT("<0>の効果で", itemData_.name_), 120, 120, Graphics.CENTER);
				if (frame_ >= CHARAITEM_ANIME_TIME[0])
				{
					g.DrawString(LT("<0>が<1>上がりました!", CharacterData.BP_NAME[itemData_.type3_] + "\t" + (1 + itemData_.rankQuest_)), 120, 140, Graphics.CENTER);
				}
				if (frame_ >= CHARAITEM_ANIME_TIME[CHARAITEM_ANIME_TIME.Length - 2])
				{
					Draw_btmCursor(g);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_CHARA_LVMAX)
			{
				// 0 熟練した, 1 熟練ボーナス, 2 転職するか
				JobData job = charaData_.GetJob();
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "ジョブ熟練");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				UserData.SetDispPlayerData(4, job.GetImgId(charaData_), 0, 2, frame_);
				UserData.DrawDispPlayer(g, 120, 120);
				g.SetColor(SC_WINDOW_BLACK);
				if (page_ == 0)
				{
					g.DrawString(LT("<0>さんが", charaData_.GetName()), 120, 154, Graphics.CENTER);
					g.DrawString(LT("<0>をきわめました!", job.name_), 120, 174, Graphics.CENTER);
				}
				else if (page_ == 1)
				{
					g.DrawString("熟練ボーナス", 120, 154, Graphics.CENTER);
					g.DrawString(job.masterBonusType_ < 10 ? LT("<0>+<1>", CharacterData.BP_NAME[job.masterBonusType_] + "\t" + job.masterBonusValue_)
						: LT("<0>が使えるようになりました", CharacterData.MAGIC_NAME[job.masterBonusType_ % 10]), 120, 174, Graphics.CENTER);
				}
				else
				{
					g.DrawString("転職しますか?", 120, 150, Graphics.CENTER);
					Draw_btmMsg_touch(g, "転職する", 80, 176, select_ == 0, select_ == 0, 0);
					Draw_btmMsg_touch(g, "しない", 160, 176, select_ == 1, select_ == 1, 1);
				}
				if (frame_ >= 40 && page_ != 2)
				{
					Draw_btmCursor(g);
					GameView.AddTouch(2, TouchOption.Create(2));
				}
			}
			else if (type_ == TYPE_EQUIP_INFO || type_ == TYPE_EQUIP_INFO_FROM_TENANT || type_ == TYPE_EQUIP_INFO_FROM_PRESENT)
			{
				// 装備品の詳しい情報 (左右で ary1 の {種類, 番号} を切り替え)
				int[] e = (int[])ary1.ElementAt(page_);
				object o = GetEquip(e[0], e[1]);
				int[] info = ObjInfo(o);
				int[] p = ObjParam(o);
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT("装備品情報 <0>/<1>", (page_ + 1) + "\t" + ary1.Size()));
				apdat_.DrawBox(g, 17, TYPE_TENANT_INFO, 219, 184);
				Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);
				Draw_icon(g, 30, 80, info[0], info[1]);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(ObjName(o), 52, 82);
				g.DrawString(e[0] == 0 ? CharacterData.EQUIP_NAME[0] : ((e[0] == 3) ? CharacterData.EQUIP_NAME[3] : CharacterData.EQUIP_NAME[((ArmourData)o).type_ == 2 ? 1 : 2]), 210, 82, Graphics.RIGHT);
				for (int i = 0; i < p.Length; i++)
				{
					int y = 104 + i / 2 * 18;
					int x = 30 + i % 2 * 95;
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString(CharacterData.EP_NAME[i], x, y);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(string.Empty + p[i], x + 85, y, Graphics.RIGHT);
				}
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("所持", 30, 144);
				g.DrawString("価格", 125, 144);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LT("<0>個", info[2]), 115, 144, Graphics.RIGHT);
				g.DrawString(YEN("G", info[3]), 210, 144, Graphics.RIGHT);
				if (o is WeaponData)
				{
					WeaponData w = (WeaponData)o;
					string[] charge = { "斬る", "弓", "槍" };
					g.DrawString(LT("<0>  <1>回攻撃", charge[w.chargeType_] + "\t" + w.chargeNumMax_), 30, 162);
				}
				Draw_btmCursor(g);
			}
			else
			{
				_draw2_3(g);
			}
		}
	}
}
