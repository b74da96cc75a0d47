/*
 * Draws one sub-screen per call. The branch is picked by type_: tenant level-up, tenant strength
 * bonus, the shop menu and its item and facility lists, the post-purchase notice, the medal list
 * and ceremony, new-monster and boss-appearance announcements, monster info, tax income, new-game
 * setup, object-acquisition events, home completion and type 100. Each branch reads state prepared
 * before the call, such as page_, select_, scrollValue_, value1_, the frame counters, the list
 * ary1 and the current data objects. While drawing, each branch also registers touch regions
 * through GameView.AddTouch. List rows tag their region with GapTag.Tactile OR'd with the absolute
 * row index. Full-screen event views register a single entry with id 2. Clip regions used for
 * reveal effects are popped before later drawing in the same branch.
 */
using System;
using surface;
using bririlin.unity.ui;
using bririlin.unity.surface;
using bririlin.unity.util;

using game;
using data;

namespace form
{
	/// <summary>
	/// サブフォーム
	/// </summary>
	public partial class SubForm : MyFormBase
	{
		/**
		 * 描画
		 * 
		 * @param g Graphics
		 */
		#region <描画>
		void _drawShopAndEvents(Graphics g)
		{
			//カメラの座標
			int cx = 0;
			int cy = 0;
			int d;
			int x, y;
			int i, j, k;

			// Captured before any branch calls SetFontSize. Every StringWidth measurement in this
			// method goes through this object, so centering is computed from the font current at
			// entry.
			Font fontSav = g.GetFont(null);

			//----------------------

			if (type_ == TYPE_TENANT_LVUP_ANIME) {
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "レベルアップ");
				apdat_.DrawBox(g, 15, 139, 224, 202);

				TenantData tenantData_ = this.tenantData_;
				if (page_ == 0) {
					y = 176;
					// Converts frame_ from the 5–40 range into a clip height of 0–48. The clip
					// starts 18 px above y, so the three text lines are uncovered from the top as
					// frames advance.
					i = GameUtil.RateConvert(frame_, 5, 40, 0, 48, true);
					g.ClipRect(0, y - 18, 240, i);

					if (MyFormBase.Jp()) {
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(LT("<0>が", tenantData_.name_), 120, y - 18, 2);
						g.DrawString("レベル", 85, y, 1);
						apdat_.DrawNumImage(g, 16, tenantData_.lv_, 130, y - 1, 0, 2);
						g.DrawString("に", 141, y, 1);
						g.DrawString("ﾚﾍﾞﾙｱｯﾌﾟしました!", 120, y + 18, 2);
					} else {
						#region [En]
						// The English layout has two lines instead of three, so both lines are
						// pushed down 8 px to sit centred in the box.
						const int p1 = 8;
						const int p2 = 8;
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(LT("<0>", tenantData_.name_), 120, y - 18 + p1, 2);
						string s1 = LT("レベル");
						string s2 = LT("!");
						// Estimates the width of the level digits drawn by DrawNumImage as 10/6 of
						// the plain-font width of the number. For example, a level whose text
						// measures 12 px gives i = 20.
						i = fontSav.StringWidth(string.Empty + tenantData_.lv_) * 10 / 6;
						// j is the whole centred span: label, 4 px gap, digits, 3 px gap, then the
						// trailing text. The label starts at 120 - j/2, the digits start after the
						// label plus 4, and the trailing text is anchored at 120 + j/2. Together
						// they centre the line on x = 120.
						j = fontSav.StringWidth(s1) + 4 + i + 3 + fontSav.StringWidth(s2);
						g.DrawString(s1, 120 - j / 2, y + p2, 1);
						apdat_.DrawNumImage(g, 16, tenantData_.lv_, 120 - j / 2 + fontSav.StringWidth(s1) + 4, y - 1 + p2);
						g.DrawString(s2, 120 + j / 2, y + p2, 4);
						#endregion
					}

					g.PopClip();

					// The bottom cursor appears only once frame_ reaches the second entry of
					// TENANTLVUP_ANIME_TIME1, after the text has been revealed.
					if (frame_ >= TENANTLVUP_ANIME_TIME1[1]) {
						this.Draw_btmCursor(g);
					}

					udat_.Draw_tenantStrength(g, tenantData_, -1, false);

				} else if (page_ == 1) {
					udat_.Draw_tenantStrength(g, tenantData_, frame_);
				}

				//
				// オブジェクト
				//
				y = 144;
				cx = 0;
				cy = 0;
				d = 0;
				x = 20;
				// The bounce cycle is 30 frames long (x + 10). During the first 20 frames, cy
				// follows a parabola of height 6 and both the shop sprite frame and the character
				// frame switch to 1. The last 10 frames rest at 0. For example, frame2_ = 25 gives
				// i = 25, so cy stays 0.
				i = frame2_ % (x + 10);
				if (i < x) {
					cy = (int) GameUtil.GetParabolaValue(6, x, i);
					cx = 1;
					d = 1;
				}

				// 店1
				k = 52;
				// Both shops, at x 52 and x 188, share the same sprite frame d. Their characters
				// are lifted by cy above the common baseline y = 144.
				apdat_.DrawSeb(g, k, y, apdat_.resCom_.seb[80], apdat_.resCom_.img[93], d);
				Draw_spChara(g, k, y - cy, 5, cx);

				// 店2
				k = 188;
				apdat_.DrawSeb(g, k, y, apdat_.resCom_.seb[80], apdat_.resCom_.img[93], d);
				Draw_spChara(g, k, y - cy, 6, cx);

				// A single screen-wide touch entry with id 2, the same registration used by the
				// other event screens in this method.
				GameView.AddTouch(2, TouchOption.Create(2));
			} else if (type_ == TYPE_TENANT_STREN_BONUS) {
				// All drawing for the strength bonus lives in udat_. It is given the list, both
				// frame counters and page_.
				udat_.Draw_tenantStrenBonus(g, tenantData_, ary1, frame_, frame2_, page_);

				GameView.AddTouch(2, TouchOption.Create(2));
			} else if (type_ == TYPE_SHOPPING_TOP) {
				//
				// 中古市
				//
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, PUMPKIN_NAME);
				apdat_.DrawBox(g, 17, 74, 219, 184);

				x = 187;
				y = 69;
				g.DrawImage(apdat_.resCom_.img[38], x - 6, y + 2);
				// nowRank_ is displayed plus one, so a stored rank of 0 shows as 1.
				apdat_.DrawNumImage(g, 10, udat_.nowRank_ + 1, x + 15, y);

				y = 69;
				x = 21;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(TBMODE_HELPMSG_WELCOME, x + 24, y + 1, 1);
				Draw_spCharaClip(g, x, y - 3, 2, 0, 18, 18);

				string[] str1_ = new string[] { "ｱｲﾃﾑの購入", "ｱｲﾃﾑの売却", "施設の購入" };
				x = 53;
				y = 101;
				// The buttons are 26 px apart, starting at y = 101. Row 0 of img[19] is the
				// selected look and the row at offset 26 is the normal look. The touch area starts
				// 20 px left of the button and is 174 px wide. Its tag carries the button index i
				// in the low bits beside GapTag.Tactile.
				for (i = 0; i < str1_.Length; i ++) {
					d = y + 26 * i;
					if (i == select_) {
						g.DrawImage(apdat_.resCom_.img[19], x, d, 0, 0, 134, 26);
					} else {
						g.DrawImage(apdat_.resCom_.img[19], x, d, 0, 26, 134, 26);
					}
					GameView.AddTouch(g, 11, x - 20, d, 174, 26, (int) GapTag.Tactile | i);

					if (MyFormBase.Jp()) {
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(str1_[i], 127, d + 7, 2);
						// The img[147] marker appears on the buy-item button when
						// IsExistShopSeeItem is true and on the facility button when
						// IsExistShopSeeTenant is true. The sell button never gets one.
						if (i == 0 && udat_.IsExistShopSeeItem()) { // アイテム購入
							g.DrawImage(apdat_.resCom_.img[147], 164, d + 14);
						} else if (i == 2 && udat_.IsExistShopSeeTenant()) { // 施設購入
							g.DrawImage(apdat_.resCom_.img[147], 164, d + 14);
						}
						apdat_.DrawSeb(g, 77, d + 4, apdat_.resCom2_.seb[1], apdat_.resCom2_.img[2], i);
						if (i == select_) {
							apdat_.resCom_.seb[21].Draw(g, 68, d + 13, apdat_.resCom_.img);
						}
					} else {
						// English text uses size 11 and sits 2 px further right. The font is reset
						// before the marker and icons are drawn.
						SetFontSize(g, 11);
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(str1_[i], 129, d + 7, 2);
						ResetFontSize(g);
						if (i == 0 && udat_.IsExistShopSeeItem()) {
							g.DrawImage(apdat_.resCom_.img[147], 164, d + 14);
						} else if (i == 2 && udat_.IsExistShopSeeTenant()) {
							g.DrawImage(apdat_.resCom_.img[147], 164, d + 14);
						}
						apdat_.DrawSeb(g, 75, d + 4, apdat_.resCom2_.seb[1], apdat_.resCom2_.img[2], i);
						if (i == select_) {
							apdat_.resCom_.seb[21].Draw(g, 66, d + 13, apdat_.resCom_.img);
						}
					}
				}

				y = 198;
				g.SetColor(SC_WINDOW_BLACK);
				// Shows one description for select_ 0, 1 or 2. Any other value leaves this line
				// empty.
				if (select_ == 0) {
					g.DrawString("アイテムを購入します", 120, y, 2);
				} else if (select_ == 1) {
					g.DrawString("アイテムを売却します", 120, y, 2);
				} else if (select_ == 2) {
					g.DrawString("施設を購入します", 120, y, 2);
				}
			}


			/**
			 * @param value1 0:購入/1:売却
			 */
			else if (type_ == TYPE_SHOPPING_ITEMSELECT) {
				// value1_ 0 is buying, which has two pages (the title shows page_ + 1 of 2 plus
				// page arrows). value1_ 1 is selling, which has a single page under PUMPKIN_NAME.
				if (value1_ == 0) {
					apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT("ﾊﾟﾝﾌﾟｷﾝ商会 <0>/2", (page_ + 1)));
				} else {
					apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, PUMPKIN_NAME);
				}

				apdat_.DrawBox(g, 17, 74, 219, 184);

				if (value1_ == 0) {
					Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);
				}

				y = 69;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("名前", 30, y);
				if (value1_ == 0) {
					if (page_ == 0) {
						g.DrawString("残り", 134, y);
						if (MyFormBase.Jp()) {
							g.DrawString("価格", 185, y);
						} else {
							g.DrawString("価格", 179, y);
						}
					} else {
						if (MyFormBase.Jp()) {
							g.DrawString("所持", 185, y);
						} else {
							g.DrawString("所持", 175, y);
						}
					}
				} else if (value1_ == 1) {
					if (MyFormBase.Jp()) {
						g.DrawString("所持", 134, y);
						g.DrawString("価格", 185, y);
					} else {
						g.DrawString("所持", 125, y);
						g.DrawString("価格", 179, y);
					}
				}

				x = 30;
				y = 97;
				// Shows at most five rows, starting at scrollValue_. j is the on-screen row and
				// its y is 97 + j*19. For example, with scrollValue_ 3 and select_ 5, the
				// highlighted row is j = 2 at y = 135.
				for (i = scrollValue_; i < ary1.Size(); i ++) {
					j = i - scrollValue_;
					if (j >= 5)
						break;

					ItemData itemData_ = (ItemData) ary1.ElementAt(i);

					cx = x;
					cy = y + j * 19;

					if (i == select_) {
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(cx - 7, cy - 2, 191, 16);
					}

					// The tag uses the absolute list index i, not the visible row j, so a touch
					// maps straight to an ary1 element.
					GameView.AddTouch(g, 11, cx - 7, cy - 2, 191, 16, (int) GapTag.Tactile | i,
						TouchOption.Create(16).Margin(29, 29, 0, 0)
						);

					// Items whose isShopSee is false get the img[147] marker 20 px left of the
					// row, the same image the top menu uses.
					if (!itemData_.isShopSee) {
						g.DrawImage(apdat_.resCom_.img[147], cx - 20, cy + 2);
					}

					if (i == select_) {
						apdat_.resCom_.seb[21].Draw(g, cx - 9, cy + 8, apdat_.resCom_.img);
					}

					Draw_icon(g, cx, cy - 2, 1, itemData_.icon_);

					g.SetColor(SC_WINDOW_BLACK);
					if (MyFormBase.Jp()) {
						g.DrawString(itemData_.name_, cx + 20, cy);
					} else {
						SetFontSize(g, 10);
						g.DrawString(itemData_.name_, cx + 20, cy + 1);
						ResetFontSize(g);
					}

					// The column at x 158 shows remaining stock on buy page 0 and the held count
					// when selling. Buy page 1 leaves it empty.
					if (value1_ == 0) {
						if (page_ == 0) { // 在庫ページ
							int count = itemData_.restNum_;
							apdat_.Draw_count(g, 158, cy + 1, count, 12);
						}
					} else if (value1_ == 1) { // 売却
						int count = itemData_.haveNum_;
						apdat_.Draw_count(g, 158, cy + 1, count, 12);
					}

					// The sell price is half the list price with integer division. For example, a
					// price of 15 sells for 7.
					int price_ = 0;
					if (value1_ == 0) { // 購入
						price_ = itemData_.price_;
					} else if (value1_ == 1) { // 売却
						price_ = itemData_.price_ / 2;
					}
	
					// The right column shows the held count on buy page 1. When buying, the
					// ChPayMoney test uses the full price: if it fails the price is drawn with
					// style 19, otherwise with style 15. Selling always uses style 15.
					if (value1_==0 && page_ == 1) { // 購入/所持ページ
						apdat_.Draw_count(g, 210, cy + 1, itemData_.haveNum_, 12);
					} else if (value1_ == 0 && !apdat_.ChPayMoney(itemData_.price_)) { // 購入で所持金が足りないなら
						apdat_.Draw_money(g, 210, cy + 1, price_, 19);
					} else {
						apdat_.Draw_money(g, 210, cy + 1, price_, 15);
					}
				}

				// The scrollbar's maximum is the last index, Size() - 1, with five rows visible.
				apdat_.DrawVerticalScroll2(g, 221, 85, 4, 110, scrollValue_, ary1.Size() - 1, 5);

				// ヘルプ
				if (shopMode_helpMsgCnt > 0) {
					y = 198;
					x = 30;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(shopMode_helpMsg, x + 24, y + 1, 1);
					Draw_spCharaClip(g, x, y - 3, 2, 0, 18, 18);
					if (value1_ == 0) {
						apdat_.Draw_minusValue(g, 201, y + 2, shopMode_helpMsgMoney, 19);
						apdat_.DrawSeb(g, 201, y + 2, apdat_.resCom_.seb[19], apdat_.resCom_.img[109], 20);
					} else if (value1_ == 1) {
						apdat_.Draw_plusValue(g, 201, y + 2, shopMode_helpMsgMoney, 12);
						apdat_.DrawSeb(g, 201, y + 2, apdat_.resCom_.seb[12], apdat_.resCom_.img[103], 20);
					}
				} else {
					ItemData itemData_ = (ItemData) ary1.ElementAt(select_);
					y = 199;
					ItemData.Draw_itemExplain(g, itemData_, 120, y);
				}
			}


			//
			// 施設の購入
			// 金はTPを使用
			//
			else if (type_ == TYPE_SHOPPING_TENANT) {
				// Facilities are paid for in town points, not money. Each entry is a 34 px row
				// with a map-chip preview cell and a name/cost cell, and three rows are visible.
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "施設の購入");
				apdat_.DrawBox(g, 17, 74, 219, 184);

				y = 69;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("施設", 51, y);
				x = 162;
				String s1 = MyFormBase.LT("価格");
				if (MyFormBase.Jp()) {
					g.DrawString(s1, x, y);
				} else {
					g.DrawString(s1, x - 4, y);
				}
				// The currency icon is placed just after the measured width of the price label
				// plus 4 px, so it follows the label in either language.
				apdat_.DrawSeb(g, x + fontSav.StringWidth(s1) + 4, y - 2, apdat_.resCom_.seb[44], apdat_.resCom_.img[31], 4);

				x = 21;
				y = 89;
				int w = 88, h = 33;
				for (i = scrollValue_; i < ary1.Size(); i ++) {
					j = i - scrollValue_;
					if (j >= 3)
						break;

					TenantData tenantData_ = (TenantData) ary1.ElementAt(i);

					cx = x;
					cy = y + j * 34;
					g.SetColor(Graphics.GetColorOfRGB(0x00, 0xff, 0x80));
					g.DrawRect(cx, cy, 89, 34);

					// Clips to the inside of the 89x34 preview frame (a 1 px inset, 88x33) so the
					// map chip, centred at w/2 and one third of h, cannot spill out. The clip is
					// popped before the unseen marker is drawn at the bottom left.
					g.ClipRect(cx + 1, cy + 1, w, h);

					MapchipData.DrawMapchip2(g, cx + w / 2, cy + h * 1 / 3, tenantData_.mapchipDataId_, 0);

					g.PopClip();

					if (!tenantData_.isShopSee) {
						g.DrawImage(apdat_.resCom_.img[147], cx + 1, cy + 25);
					}

					// cx moves to the right-hand cell at x + 89. The highlight and the 106x35
					// touch area cover only this cell.
					cx = x + 89;
					g.SetColor(Graphics.GetColorOfRGB(0x00, 0xff, 0x80));
					g.DrawRect(cx, cy, 105, 34);
					if (i == select_) {
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(cx + 1, cy + 1, 104, 33);
					}

					GameView.AddTouch(g, 11, cx, cy, 106, 35, (int) GapTag.Tactile | i,
						TouchOption.Create(16).Margin(29, 29, 0, 0)
						);

					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(tenantData_.name_, cx + 6, cy + 5);

					// Costs the player can pay in town points are drawn with number style 20, and
					// the others with style 19.
					if (udat_.ChPayTownPoint(tenantData_.buyCost_) == true) {
						apdat_.DrawNumImage(g, 20, tenantData_.buyCost_, cx + 96, cy + 20, 0, 4);
					} else {
						apdat_.DrawNumImage(g, 19, tenantData_.buyCost_, cx + 96, cy + 20, 0, 4);
					}
				}

				// Same scrollbar as the item list, but with three visible rows to match the row
				// limit above.
				apdat_.DrawVerticalScroll2(g, 221, 85, 4, 110, scrollValue_, ary1.Size() - 1, 3);

				y = 198;
				x = 21;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("街ポイントで購入できます。", x + 24, y + 1, 1);
				Draw_spCharaClip(g, x, y - 3, 2, 0, 18, 18);
			}

			else if (type_==TYPE_SHOPPING_ACT_AFTER) {
				// Confirms a finished buy or sell for this.itemData_, the single item stored on
				// the form rather than the list entry.
				apdat_.DrawWindow(g, DEF_WSIZE_W5, DEF_WSIZE_H5, 0, "ショップ");
				apdat_.DrawBox(g, 42, 95, 197, 162);

				ItemData itemData_ = this.itemData_;

				g.SetColor(SC_WINDOW_BLACK);
				// Icon category 1 is the one used for items elsewhere in this method. The icon
				// type comes from the item's icon_.
				int cicon_id = 0, cicon_type = 0;
				String sname = "";
				cicon_id = 1;
				cicon_type = itemData_.icon_;
				sname = itemData_.name_;

				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("所持金", 47, 91);
				int price_ = 0;
				x = 184;
				y = 92;
				// Buying shows the full price as a minus; selling shows half the price, rounded
				// down, as a plus. These match the prices in the list view.
				if (value1_ == 0) {
					price_ = itemData_.price_;
					apdat_.Draw_minusValue(g, x, y, price_, 19);
					apdat_.DrawSeb(g, x + 1, y, apdat_.resCom_.seb[19], apdat_.resCom_.img[109], 20);
				} else if (value1_ == 1) {
					price_ = itemData_.price_ / 2;
					apdat_.Draw_plusValue(g, x, y, price_, 12);
					apdat_.DrawSeb(g, x + 1, y, apdat_.resCom_.seb[12], apdat_.resCom_.img[103], 20);
				}

				// The icon (20 px including its gap) and the name are centred together on x = 120,
				// shifted 4 px left. For example, a name 60 px wide gives ww = 80, so the icon is
				// at 76 and the name at 96.
				int ww = 20 + fontSav.StringWidth(sname);
				y = 119; // 185-16-50
				Draw_icon(g, 120 - ww / 2 - 4, y, cicon_id, cicon_type);
				g.DrawString(sname, 120-ww/2+18+2-4, y + 3);
				if (value1_ == 0) {
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("を購入しました", 120, y + 3 + 24, 2);
				} else if (value1_ == 1) {
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("を売却しました", 120, y + 3 + 24, 2);
				}

				y = 175;
				Draw_btmMsg(g, "了解", y, true, true);
			}

			//
			// 名誉勲章
			//
			else if (type_ == TYPE_MEDAL_LIST) {
				// There are three pages of columns. Page 0 shows contribute_ and putUp_. Page 1
				// shows year_record_[1] as points and year_record_[2] as money. Page 2 shows the
				// home icon and the medal count.
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT("勲章授与式 <0>/3", page_ + 1));

				apdat_.DrawBox(g, 17, 74, 219, 184);

				Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);

				y = 69;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("名前", 30, y);
				if (page_ == 0) {
					if (MyFormBase.Jp()) {
						g.DrawString("貢献", 149, y, 2);
						g.DrawString("がんばり", 196, y, 2);
					} else {
						SetFontSize(g, 10);

						g.DrawString("貢献", 149, y + 1, 2);
						g.DrawString("がんばり", 201, y + 1, 2);

						ResetFontSize(g);
					}
				} else if (page_ == 1) {
					if (MyFormBase.Jp()) {
						apdat_.DrawSeb(g, 148, y - 2, apdat_.resCom_.seb[44], apdat_.resCom_.img[31], 4);
						g.DrawString("獲得", 146, y, 1);
						g.DrawString("消費", 128, y, 2);
					} else {
						SetFontSize(g, 10);
						apdat_.DrawSeb(g, 140, y - 2, apdat_.resCom_.seb[44], apdat_.resCom_.img[31], 4);
						g.DrawString("年获得", 167, y + 1, 1);
						g.DrawString("年消耗", 120, y + 1, 2);
						ResetFontSize(g);
					}
				} else if (page_ == 2) {
					if (MyFormBase.Jp()) {
						g.DrawString("住居", 132, y);
						g.DrawString("勲章", 196, y, 2);
					} else {
						SetFontSize(g, 10);

						g.DrawString("住居", 132, y + 1);
						g.DrawString("勲章", 196, y + 1, 2);

						ResetFontSize(g);
					}
				}

				x = 30;
				y = 97;
				for (i = scrollValue_; i < ary1.Size(); i ++) {
					j = i - scrollValue_;
					if (j >= 5)
						break;

					CharacterData character = (CharacterData) ary1.ElementAt(i);
					// Looks up the job by the character's jobId_ in apdat_.jobData_. The job
					// supplies the portrait image id for the clipped 15x14 face.
					JobData job = apdat_.jobData_[character.jobId_];

					cx = x;
					cy = y + j * 19;

					if (i == select_) {
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(cx - 7, cy - 2, 191, 16);
					}

					// The touch area starts 20 px left of the highlight and is 231 px wide,
					// covering the cursor column as well.
					GameView.AddTouch(g, 11, cx - 7 - 20, cy - 2, 231, 16, (int) GapTag.Tactile | i);

					Draw_charaBackRect(g, cx - 1, cy - 2, 16, 16);
					Draw_charaClip(g, cx - 1, cy - 1, job.GetImgId(character), 1, 15, 14);

					if (i == select_) {
						apdat_.resCom_.seb[21].Draw(g, cx - 9, cy + 8, apdat_.resCom_.img);
					}

					g.SetColor(SC_WINDOW_BLACK);
					SetFontSize(g, 11);
					g.DrawString(character.GetName(), cx + 16 + 2, cy);
					ResetFontSize(g);

					if (page_ == 0) {
						apdat_.DrawNumImage(g, 12, character.contribute_, cx + 124, cy + 1, 0, 4);
						if (MyFormBase.Jp()) {
							apdat_.DrawSeb(g, cx + 124 + 1, cy, apdat_.resCom_.seb[13], apdat_.resCom_.img[104], 13);
						} else {
							apdat_.DrawSeb(g, cx + 124 + 1, cy + 2, apdat_.resCom_.seb[13], apdat_.resCom_.img[104], 13);
						}
						apdat_.DrawNumImage(g, 12, character.putUp_, cx + 182, cy + 1, 0, 4);
					} else if (page_ == 1) {
						if (MyFormBase.Jp()) {
							apdat_.DrawNumImage(g, 20, character.year_record_[1], cx + 124, cy + 1, 0, 4);
						} else {
							apdat_.DrawNumImage(g, 20, character.year_record_[1], cx + 124 + 4, cy + 1, 0, 4);
						}
						apdat_.Draw_money(g, cx + 182, cy + 1, character.year_record_[2], 15);
					} else if (page_ == 2) {
						// The house icon is drawn only when myHouse_[2] equals 1.
						if (character.myHouse_[2] == 1) {
							Draw_icon(g, cx + 107, cy - 2, 9, 5);
						}
						apdat_.Draw_medal(g, cx + TR_DIS, cy, character.medalNum_);
					}
				}

				apdat_.DrawVerticalScroll2(g, 221, 85, 4, 111, scrollValue_, ary1.Size() - 1, 5);

				y = 200;
				// The footer shows udat_.medalNum_. In English the total width is 28 px for the
				// icon and gaps plus both text widths, and the group is centred on 120 from that
				// width.
				if (MyFormBase.Jp()) {
					g.SetColor(SC_WINDOW_BLACK);
					Draw_icon(g, 81, y - 2, 6, 1);
					g.DrawString("あと", 107, y);
					g.DrawString(LT("<0>個", udat_.medalNum_), 107 + fontSav.StringWidth("あと") + 1, y, 4);
				} else {
					String sa, sb;
					sa = LT("<0>個", udat_.medalNum_);
					sb = LT("あと");
					i = 28 + fontSav.StringWidth(sa) + fontSav.StringWidth(sb);
					g.SetColor(SC_WINDOW_BLACK);
					Draw_icon(g, 120-i/2, y - 2, 6, 1);
					g.DrawString(sa, 120 - i / 2 + 43, y);
					g.DrawString(sb, 120 + i / 2 - 27, y, 4);
				}
			}

			//
			// 名誉勲章
			//
			else if (type_ == TYPE_MEDAL_CELEMONY) {
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "勲章授与式");
				apdat_.DrawBox(g, 15, 139, 224, 202);

				// itimer2 is the time within the current page: frame_ minus page_ times the last
				// entry of MC_ANIME_TIME. Page 1 therefore restarts from 0. For example, if the
				// last entry is 100, frame_ 130 on page 1 gives 30.
				int itimer2 = frame_ - page_ * (MC_ANIME_TIME[MC_ANIME_TIME.Length - 1]);

				//
				// 女の子
				//
				x = 30;
				y = 67;

				g.DrawImage(apdat_.resEvent_.img[13], x, y);

				// 部下リアクション
				int m1 = 0;
				// On page 0 the character frame steps through the phases bounded by
				// MC_ANIME_TIME[0..4]. Once itimer2 reaches entry 4 no branch matches and m1 keeps
				// its initial 0. Later pages fix it at 1.
				if (page_ == 0) {
					if (itimer2 < MC_ANIME_TIME[0]) {
						m1 = 0;
					} else if (itimer2 < MC_ANIME_TIME[1]) {
						m1 = 3;
					} else if (itimer2 < MC_ANIME_TIME[2]) {
						m1 = 0;
					} else if (itimer2 < MC_ANIME_TIME[3]) {
						m1 = 0;
					} else if (itimer2 < MC_ANIME_TIME[4]) {
						m1 = 1;
					}
				} else {
					m1 = 1;
				}

				cx = 108;
				cy = 139;
				Draw_spChara(g, cx, cy, 2, m1, 0, frame_);

				if (itimer2 >= MC_ANIME_TIME[0] && itimer2 < MC_ANIME_TIME[1] &&
						page_ == 0) {
					apdat_.Draw_fukidashi(g, "おめでとう!", cx + 4, cy - 43);
				}

				// プレイヤー
				CharacterData character_ = this.charaData_;
				JobData job_ = character_.GetJob();
				d = 0;
				int t_ = 0;

				// The player's pose t_ follows the same phase boundaries. Past entry 4 on page 0
				// it stays at its initial 0, and later pages hold pose 4.
				if (page_ == 0) {
					if (itimer2 < MC_ANIME_TIME[0]) {
						t_ = 0;
					} else if (itimer2 < MC_ANIME_TIME[1]) {
						t_ = 0;
					} else if (itimer2 < MC_ANIME_TIME[2]) {
						t_ = 10;
					} else if (itimer2 < MC_ANIME_TIME[3]) {
						t_ = 4;
					} else if (itimer2 < MC_ANIME_TIME[4]) {
						t_ = 4;
					}
				} else {
					t_ = 4;
				}

				cx = 136;
				cy = 139;

				UserData.SetDispPlayerData(t_, job_.GetImgId(character_), d, 2, frame_);
				UserData.DrawDispPlayer(g, cx, cy, -1, d);

				if (itimer2 >= MC_ANIME_TIME[3] && itimer2 < MC_ANIME_TIME[4] &&
						page_ == 0) {
					apdat_.Draw_fukidashi(g, "やったー!", cx + 2, cy - 43 - 11);
				}

				//
				// 勲章
				//
				cx = 128;
				cy = 108;
				// -1 in both coordinates means the medal is hidden, which is the case before the
				// first phase on page 0. It then moves from (111,123) to (121,123). Other times,
				// including page 1, it rests at the default (128,108).
				if (page_ == 0) {
					if (itimer2 < MC_ANIME_TIME[0]) {
						cx = -1; cy = -1;
					} else if (itimer2 < MC_ANIME_TIME[1]) {
						cx = 111; cy = 123;
					} else if (itimer2 < MC_ANIME_TIME[2]) {
						cx = 121; cy = 123;
					}
				}
				if (cx != -1 && cy != -1) {
					Draw_icon(g, cx, cy, 6, 1);
				}

				//
				// キター
				//
				int[][] xx = new int[][] {
					new int[] {158, 134},
					new int[] {176, 136},
					new int[] {192, 140},
				};
				// Once page 0 reaches phase 3, or on page 1, moveF alternates between 0 and 1
				// every four frames. Each of the three figures uses the sprite pair 2i and 2i+1.
				int moveF = 0;
				if (itimer2 >= MC_ANIME_TIME[3] || page_ == 1) {
					moveF = frame_ % 8 / 4;
				}
				for (i = 0; i < xx.Length; i ++) {
					j = i * 2 + moveF;
					apdat_.DrawSeb(g, xx[i][0], xx[i][1], apdat_.resEvent_.seb[6], apdat_.resEvent_.img[12], j);
				}

				// メンタルアップ
				udat_.Draw_mentalUp(g, page_, itimer2, charaData_);

				GameView.AddTouch(2, TouchOption.Create(2));
			}



			else if (type_ == TYPE_MONSTER_NEWAPPEAR) {
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "新種ﾓﾝｽﾀｰ");
				apdat_.DrawBox(g, 15, 139, 224, 202);

				MonsterData monsterData_ = this.monsterData_;

				// The backdrop is built from three horizontal slices of img[39], 179 px wide in
				// total, and outlined in grey. The home and boss screens repeat this layout.
				y = 67;
				g.DrawImage(apdat_.resCom_.img[39], 30, y, 0, 0, 93, 82);
				g.DrawImage(apdat_.resCom_.img[39], 109, y, 1, 0, 91, 82);
				g.DrawImage(apdat_.resCom_.img[39], 189, y, 1, 0, 20, 82);

				g.SetColor(Graphics.GetColorOfRGB(0x94, 0x94, 0x94));
				g.DrawRect(30, y, 179, 81);

				y = 159;
				cx = 120;
				cy = 132;

				// 影
				apdat_.DrawSeb(g, cx, cy + 1, apdat_.resCom_.seb[25], apdat_.resCom_.img[3], monsterData_.shadowFrame_);

				int itimer2 = frame_;
				// imgY cycles through 0–3, advancing every four frames (frame_ % 16 / 4).
				int imgY = (itimer2 % 16) / 4;  // サイズ共通
				// dispMonster_ is shared static state, so size and body image have to be set
				// before SetDispMonsterData and DrawDispMonster. The body image is 30 * size plus
				// sizeIndex_; for example, size 1 with index 4 gives 34.
				UserData.dispMonster_.objSize_ = monsterData_.size_;
				UserData.dispMonster_.bodyImg_ = 30 * (UserData.dispMonster_.objSize_) + monsterData_.sizeIndex_;

				UserData.SetDispMonsterData(0, UserData.dispMonster_.bodyImg_, imgY, 2, itimer2);
				UserData.DrawDispMonster(g, cx, cy, imgY);

				y = 176;
				int clipH = GameUtil.RateConvert(frame_, 5, 40, 0, 48, true);

				g.ClipRect(0, y - 18, 240, clipH);

				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LT("<0>が", monsterData_.name_), 120, y - 11, 2);
				g.DrawString("出現しました!!", 120, y + 11, 2);

				g.PopClip();

				// After frame 40 the cursor is drawn and given the frames elapsed since then,
				// starting from 0.
				if (frame_ >= 40) {
					int cursorFrame = frame_ - 40;
					this.Draw_btmCursor(g, cursorFrame);
				}

				GameView.AddTouch(2, TouchOption.Create(2));
			}

			else if (type_ == TYPE_MYHOME_TAX) {
				// Lists each home owner's taxMoney_ and a total. Headers appear only on page 0,
				// and names and amounts are also drawn only when page_ is 0.
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "税金収入");
				apdat_.DrawBox(g, 17, 74, 219, 184);

				y = 69;
				if (page_ == 0) {
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("住居所有者", 30, y);

					x = 149;
					g.SetColor(SC_WINDOW_BLACK);
					if (MyFormBase.Jp()) {
						g.DrawString("収入", x + 30, y);
					} else {
						g.DrawString("収入", x + 30 - 25, y);
					}
					apdat_.resCom_.seb[12].DrawFrame(g, x + 55, y + 1, apdat_.resCom_.img, 20);
				}

				x = 30;
				y = 97;
				for (i = scrollValue_; i < ary1.Size(); i ++) {
					j = i - scrollValue_;
					if (j >= 5)
						break;

					CharacterData character = (CharacterData) ary1.ElementAt(i);
					JobData job = character.GetJob();

					cx = x;
					cy = y + j * 19;

					if (i == select_) {
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(cx - 7, cy - 3, 191, 18);
					}

					GameView.AddTouch(g, 11, cx - 7 - 20, cy - 3, 231, 18, (int) GapTag.Tactile | i);

					g.SetColor(Graphics.GetColorOfRGB(0xc4, 0xec, 0xa9));
					g.FillRect(cx - 1, cy - 2, 16, 16);
					g.SetColor(Graphics.GetColorOfRGB(0xcc, 0xcc, 0xcc));
					g.DrawRect(cx - 1, cy - 2, 15, 15);
					// The portrait is clipped to the 15x15 frame. The player is drawn 21 px below
					// the frame top, so only the upper body shows inside it.
					g.ClipRect(cx - 1, cy - 2, 15, 15);

					UserData.SetDispPlayerData(0, job.GetImgId(character), 0, 1, 0);
					UserData.DrawDispPlayer(g, cx + 7, cy + 20 + 1);

					g.PopClip();

					if (i == select_) {
						apdat_.resCom_.seb[21].Draw(g, cx - 9, cy + 8, apdat_.resCom_.img);
					}

					if (page_ == 0) {
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(character.GetName(), cx + 16 + 2, cy);
					}

					if (page_ == 0) {
						apdat_.Draw_money(g, cx + 182, cy + 1, character.taxMoney_, 15);
					}
				}

				apdat_.DrawVerticalScroll2(g, 221, 85, 4, 111, scrollValue_, ary1.Size() - 1, 5);

				// The total sums every entry in ary1, not only the five visible rows.
				int total_ = 0;
				for (i = 0; i < ary1.Size(); i ++) {
					CharacterData character = (CharacterData) ary1.ElementAt(i);
					total_ += character.taxMoney_;
				}

				x = 30;
				y = 200;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("合計", x, y);

				int money_ = total_;
				apdat_.Draw_money(g, x + 182, y + 1, money_, 12);


				GameView.AddTouch(2, TouchOption.Create(2));
			}

			else if (type_ == TYPE_NEWGAME) {
				// If no adventure job is set, the method returns after the window and box. Nothing
				// else is drawn and no touches are registered.
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H7, 0, "はじめから");
				apdat_.DrawBox(g, 17, 48, 219, 193);

				CharacterData character = apdat_.characterData_[0];
				JobData job = JobData.adventureJobData;
				if (job == null) {
					return;
				}

				const int gapY = 16;
				g.DrawImage(apdat_.resEvent_.img[9], 30, 65, 0, 9, 180, 63);
				g.SetColor(Graphics.GetColorOfRGB(52, 133, 255));
				g.DrawRect(30, 65, 179, 62);

				// Each row holds a label x, a row y and a highlight width. Values are centred at
				// label x + 136, and the highlight is centred on that point.
				int[][] pos = new int[][]{
					new int[] {27, 136, 94},
					new int[] {27, 157, 82},
					new int[] {27, 178, 82},
				};
				int it = 0;
				// In English the labels are drawn 1 px lower.
				if (En()) {
					it = 1;
				}
				SetFontSize(g, 9);
				g.SetColor(SC_WINDOW_BLUE);
				x = pos[0][0]; y = pos[0][1];
				g.DrawString("街の名前", x, y + it);
				x = pos[1][0]; y = pos[1][1];
				g.DrawString("冒険者の名前", x, y + it);
				x = pos[2][0]; y = pos[2][1];
				g.DrawString("性別", x, y + it);
				// gender_ indexes GENDER_STR, so it must be 0 or 1 there. Gender 0 is drawn in
				// black and any other value in red.
				if (character.gender_ == 0) {
					g.SetColor(SC_WINDOW_BLACK);
				} else {
					g.SetColor(SC_WINDOW_RED);
				}
				ResetFontSize(g);
				if(MyFormBase.Jp()){
					g.DrawString(CharacterData.GENDER_STR[character.gender_], x + 24 + 11, y);
				}else{
					g.DrawString(CharacterData.GENDER_STR[character.gender_], x + 24 + 11 + 3, y);
				}

				g.SetColor(SC_WINDOW_SELECT);
				// Only the two name rows get a highlight bar. Row 2 (gender) gets just the cursor,
				// and select_ 3 means the start button is active.
				if (select_ == 0) {
					g.FillRect(pos[0][0] + 136 - pos[0][2]/2, pos[0][1] - 2, pos[0][2], gapY);
				} else if (select_ == 1) {
					g.FillRect(pos[1][0] + 136 - pos[1][2]/2, pos[1][1] - 2, pos[1][2], gapY);
				}

				if (select_ != 3) {
					// The cursor x is computed from row 0's x for every row (all rows share x =
					// 27) and then shifted 18 px right for the gender row. For example, select_ 1
					// gives 27 + 136 - 41 - 4 = 118 at y = 165.
					x = pos[0][0] + 136 - pos[select_][2]/2 - 4;
					if (select_ == 2) {  // 性別の台
						x += 18;
					}
					y = pos[select_][1] + 8;
					apdat_.resCom_.seb[21].Draw(g, x, y, apdat_.resCom_.img);
				}

				SetFontSize(g, 11);
				g.SetColor(SC_WINDOW_BLACK);
				x = pos[0][0] + 136; y = pos[0][1];
				g.DrawString(apdat_.frmTitle_.newGameName_, x, y, 2);

				x = pos[1][0] + 136; y = pos[1][1];
				g.DrawString(character.GetName(), x, y, 2);

				x = pos[2][0] + 136; y = pos[2][1];
				ResetFontSize(g);
				// bodyImgNum cycles 0–3, advancing every four frames, to animate the preview
				// character standing under the gender value.
				int bodyImgNum = frame_ % 16 / 4;
				UserData.SetDispPlayerData(0, job.GetImgId(character), bodyImgNum, 2, frame_);
				UserData.DrawDispPlayer(g, x, y + 17, 0, bodyImgNum);

				y = 206;
				// The start button is drawn highlighted only while select_ is 3. Its touch id 3
				// matches the selection index.
				if (select_ == 3) {
					Draw_btmMsg_touch(g, "ゲームを開始する", 120, y, true, true, 3);
				} else {
					Draw_btmMsg_touch(g, "ゲームを開始する", 120, y, false, false, 3);
				}


				// 操作

				for (int i2 = 0; i2 < 3; i2 ++) {
					GameView.AddTouch(g, 11, pos[i2][0] + 136 - pos[i2][2]/2 - 10, pos[i2][1] - 2 - 5, pos[i2][2] + 20, gapY + 10, (int) GapTag.Tactile | i2);
				}

				// Two arrow buttons sit 40 px left and right of the value centre on the gender
				// row. They use seb[3] frames 3 and 0 and touch ids 16 and 18, with margins
				// extended away from the centre.
				x = pos[0][0] + 136;
				GameView.AddTouch(g, 18, x - 40 - 5, pos[2][1] + 7, apdat_.resCom_.seb[3], 3, 16,
					TouchOption.Create().Margin(30, 5, 20, 4)
				);
				GameView.AddTouch(g, 18, x + 40 + 7, pos[2][1] + 7, apdat_.resCom_.seb[3], 0, 18,
					TouchOption.Create().Margin(5, 20, 20, 4)
				);
			}


			/**
			 * @brief モンスターの情報
			 */
			else if (type_ == TYPE_MONSTER_INFO) {
				// Monster details: name with star rating, town points, an animated sprite, defeat
				// counts, experience, drop money and explanation.
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "モンスター情報");
				apdat_.DrawBox(g, 17, 74, 219, 184);

				MonsterData monsterData_ = this.monsterData_;
				x = 26;
				y = 69;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(monsterData_.name_, x, y, 1);

				// 強さ（星表示）
				int star_ = 0;
				// If bit 4 of flag_ is set, the boss die-rate function is used; otherwise the
				// normal one. The star badge appears only when the result is at least 2.
				if (BitUtil.Check(monsterData_.flag_, 4)) {
					star_ = Character2.GetDieRateBossValue(monsterData_, 0, 2);
				} else {
					star_ = Character2.GetDieRateValue(monsterData_, 0, 2);
				}
				if (2 <= star_) {
					cx = 26 + fontSav.StringWidth(monsterData_.name_)+3;
					cy = 70;
					g.DrawImage(apdat_.resCom_.img[38], cx + 2, cy);
					apdat_.DrawNumImage(g, 12, star_, cx + 20, cy);
				}

				// 支給済み
				if (MyFormBase.Jp()) {
					x = 120 + 22;
					apdat_.DrawSeb(g, x, y - 2, apdat_.resCom_.seb[44], apdat_.resCom_.img[31], 4);
					g.DrawString("支給", x + 18, y, 1);
					x = 210;
					apdat_.DrawNumImage(g, 12, monsterData_.townPoint_, x, y + 1, 0, 4);
				} else {
					x = 120 + 18 + 28;
					apdat_.DrawSeb(g, x, y - 2, apdat_.resCom_.seb[44], apdat_.resCom_.img[31], 4);
					x = 210;
					apdat_.Draw_plusValue(g, x, y + 1, monsterData_.townPoint_, 12);
				}

				x = 23;
				y = 89;
				g.DrawImage(apdat_.resCom_.img[39], x, y);

				x = 70;
				y = 157;
				apdat_.DrawSeb(g, x, y + 1, apdat_.resCom_.seb[25], apdat_.resCom_.img[3], monsterData_.shadowFrame_);

				int k_ = 0;
				// dir picks one of four walking frames, each held for the monster size's walk
				// speed. For example, speed 5 and frame 23 give 23 % 20 = 3, and 3 / 5 = 0.
				int dir = frame_ % (Character2.SEB_H_WALK_MONSTER_SPEED[monsterData_.size_] * 4) / Character2.SEB_H_WALK_MONSTER_SPEED[monsterData_.size_];

				UserData.dispMonster_.objSize_ = monsterData_.size_;
				UserData.dispMonster_.bodyImg_ = 30 * (UserData.dispMonster_.objSize_) + monsterData_.sizeIndex_;

				UserData.SetDispMonsterData(k_ * 3, UserData.dispMonster_.bodyImg_, dir, 1, frame_);
				UserData.DrawDispMonster(g, x, y, dir);

				if (MyFormBase.Jp()) {
					// タオシタスウ
					x = 125;
					y = 95;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("倒した数…", x, y);

					x = 210;
					y = 110;
					apdat_.Draw_count3(g, x, y, monsterData_.dieCnt_total_, 12);

					// タオサレタニンズウ
					x = 125;
					y = 129;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("倒された人数…", x, y);

					x = 210;
					y = 144;
					apdat_.Draw_count4(g, x, y, monsterData_.knockOutNum_, 12);
				} else {
					// タオシタスウ
					SetFontSize(g, 10);
					int mox = 2, moy = 1;
					String sa = LT("倒した数…");
					String[] aa = StringUtil.Split(sa, " ");
					String sb = LT("倒された人数…");
					String[] ab = StringUtil.Split(sb, " ");

					x = 125;
					y = 95+mox;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(aa[0], x, y+moy);
					g.DrawString(aa[1], x, y+moy+14);

					x = 210;
					y = 110+mox;
					apdat_.Draw_count3(g, x, y-8, monsterData_.dieCnt_total_, 12);

					// タオサレタニンズウ
					x = 125;
					y = 129+mox;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(ab[0], x, y+moy);
					g.DrawString(ab[1], x, y+moy+14);

					x = 210;
					y = 144+mox;
					apdat_.Draw_count4(g, x, y-8, monsterData_.knockOutNum_, 12);

					ResetFontSize(g);
				}

				// Bottom row: experience with its icon on the left and the money dropped on the
				// right.
				x = 34;
				y = 177;
				apdat_.DrawSeb(g, x+8, y+1, apdat_.resCom_.seb[60], apdat_.resCom_.img[50], 0);
				apdat_.DrawNumImage(g, 12, monsterData_.GetExp(), x + 61, y, 0, 4);

				x = 138;
				y = 177;
				apdat_.DrawSeb(g, x+9, y+12, apdat_.resCom2_.seb[0], apdat_.resCom2_.img[1], 1);
				apdat_.Draw_money(g, x + 62, y, monsterData_.GetDropMoney(), 12);

				y = 198;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(monsterData_.explain_, 120, y, 2);

				GameView.AddTouch(2, TouchOption.Create(2));
			}

			else if (type_ == TYPE_GET_OBJ || type_ == TYPE_GET_OBJ_FROM_CHARA || type_ == TYPE_GET_OBJ_FROM_AWARD) {
				// Shows an acquired object by getObjType_: 0 money, 1 town points, 2 a character,
				// 3 a facility, 4 a job, 5 weapon, 6 armour, 7 accessory, 8 item, 9 rearrangement,
				// 10 medal, 11 event. getObjValue_ indexes the matching apdat_ table, and the
				// message below is revealed over the first 40 frames.
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "イベント");
				apdat_.DrawBox(g, 15, 139, 224, 202);

				y = 68;
				g.DrawImage(apdat_.resEvent_.img[14], 30, y);

				// The backdrop image depends on the object type. Characters (type 2) get none, so
				// y keeps the value 68 set above.
				if (getObjType_ == 5 || getObjType_ == 6 || getObjType_ == 7 || getObjType_ == 8 || getObjType_ == 4 || getObjType_ == 10) {
					x = 96; y = 83;
					g.DrawImage(apdat_.resEvent_.img[15], x, y);
				} else if (getObjType_ == 3 || getObjType_ == 9 || getObjType_ == 11 || getObjType_ == 0 || getObjType_ == 1) {
					x = 77; y = 73;
					g.DrawImage(apdat_.resEvent_.img[16], x, y);
				}

				// d is the shared icon y for the equipment and item types.
				d = 99;
				if (getObjType_ == 0) {
					// t estimates the drawn money width from the plain-text width plus 10. The
					// money is right-aligned at 120 + t/2 and the coin icon sits at 112, below the
					// amount; y is 73 here from the backdrop branch.
					int t = fontSav.StringWidth(getObjValue_+ string.Empty) * 8 / 6 + 10;
					apdat_.Draw_money(g, 120 + t/2, y + 23, getObjValue_, 12);
					Draw_icon(g, 112, y + 33, 0, 40);
				} else if (getObjType_ == 1) {
					int t = 20 + fontSav.StringWidth(getObjValue_+ string.Empty) * 7 / 6;
					apdat_.DrawSeb(g, 120 - t/2, y + 28 - 2, apdat_.resCom_.seb[44], apdat_.resCom_.img[31], 4);
					apdat_.DrawNumImage(g, 20, getObjValue_, 120 + t/2, y + 30, 0, 4);
				} else if (getObjType_ == 2) {
					CharacterData charaData_ = apdat_.characterData_[getObjValue_];
					int imgY = (frame_ % 16) / 4;  // サイズ共通

					UserData.SetDispPlayerData(0, charaData_.GetJob().GetImgId(charaData_), imgY, 2, frame_);
					UserData.DrawDispPlayer(g, 120, y + 40 + 17);
				} else if (getObjType_ == 3) {
					x = 77;
					y = 73;
					g.ClipRect(x + 3, y + 3, 80, 64);  // 固定
					TenantData tenantData_ = apdat_.tenantData_[getObjValue_];
					MapchipData.DrawMapchip2(g, 120, 113, tenantData_.mapchipDataId_, 0);
					g.PopClip();
				} else if (getObjType_ == 4) { // 職業のキャラ
					JobData jobData_ = apdat_.jobData_[getObjValue_];
					cx = 120;
					cy = 119;

					apdat_.DrawSeb(g, cx, cy, apdat_.resCom_.seb[25], apdat_.resCom_.img[3], 0);

					// getObjValue2_ chooses which of the job's imgId_ variants to show.
					UserData.SetDispPlayerData(0, jobData_.imgId_[getObjValue2_], 0, 2, frame_);
					UserData.DrawDispPlayer(g, cx, cy);
				} else if (getObjType_ == 5) { // 武器
					WeaponData weaponData_ = apdat_.weaponData_[getObjValue_];
					Draw_icon(g, 111, d, 2, weaponData_.icon_);
				} else if (getObjType_ == 6) { // 防具
					ArmourData armourData_ = apdat_.armourData_[getObjValue_];
					Draw_icon(g, 111, d, 3, armourData_.icon_);
				} else if (getObjType_ == 7) { // アクセサリ
					AccessoryData accData_ = apdat_.accessoryData_[getObjValue_];
					Draw_icon(g, 111, d, 4, accData_.icon_);
				} else if (getObjType_ == 8) { // アイテム
					ItemData itemData_ = apdat_.itemData_[getObjValue_];
					Draw_icon(g, 120 - 8, d, 1, itemData_.icon_);
				} else if (getObjType_ == 9) { // 配置替え
					x = 89;
					y = 93;
					g.DrawImage(apdat_.resCom_.img[119], x, y);
				} else if (getObjType_ == 10) { // MEDAL
					Draw_icon(g, 113, d+1, 6, 1);
				} else if (getObjType_ == 11) { // 開催可イベント
					AsEventData asEventData_ = apdat_.asEventData_[getObjValue_];
					x = 100;
					y = 80;
					Draw_icon(g, x, y, 13, asEventData_.icon_);
				}


				// For gifts from a character, the giver stands at (175,145). After frame 40 a
				// speech balloon appears, with different text when the object is a job.
				if (type_ == TYPE_GET_OBJ_FROM_CHARA) {
					cx = 175;
					cy = 145;
					CharacterData charaData_ = this.charaData_;
					apdat_.DrawSeb(g, cx, cy, apdat_.resCom_.seb[25], apdat_.resCom_.img[3], 0);

					JobData job = charaData_.GetJob();
					UserData.SetDispPlayerData(0, job.GetImgId(charaData_), 0, 2, frame_);
					UserData.DrawDispPlayer(g, cx, cy);

					if (frame_ >= 40) {
						if (getObjType_ == 4) { // 職業
							apdat_.Draw_fukidashi(g, "注目!", cx, cy - 43);
						} else {
							apdat_.Draw_fukidashi(g, "どうぞ", cx, cy - 43);
						}
					}
				}  else if (type_ == TYPE_GET_OBJ_FROM_AWARD) {
					cx = 175;
					cy = 145;
					apdat_.DrawSeb(g, cx, cy, apdat_.resCom_.seb[25], apdat_.resCom_.img[3], 0);
					Draw_spChara(g, cx, cy, 4, 0, 1, frame_);

					if (frame_ >= 40) {
						apdat_.Draw_fukidashi(g, "どうぞ", cx, cy - 43);
					}
				}

				// The message is revealed from y = 152 through a clip whose height grows from 0 to
				// 58 over frames 5–40. The clip is popped after all type-specific text.
				y = 152;
				int itimer2 = GameUtil.RateConvert(frame_, 5, 40, 0, 58, true);
				g.SetClip(0, y, 240, itimer2);

				if (getObjType_ == 0) {
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString2(LT("<co=0065FF><0></co>を", MyFormBase.YEN("Ｇ", getObjValue_)), 120, y+14, 2);
					g.DrawString("手に入れました。", 120, y+14+18, 2);
				} else if (getObjType_ == 1) {
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString2(LT("<co=0065FF><0></co>街ポイントを", getObjValue_), 120, y+14, 2);
					g.DrawString("手に入れました。", 120, y+14+18, 2);
				} else if (getObjType_ == 2) {
					CharacterData charaData_ = apdat_.characterData_[getObjValue_];
					g.SetColor(SC_WINDOW_BLACK);
					// For a character (type 2), text is drawn only for the plain event and the
					// from-character variant. The award variant gets none here.
					if (type_ == TYPE_GET_OBJ) { // キャラ登場
						d = y + 6;
						g.DrawString("新しく", 120, d, 2);
						d += 17;
						g.DrawString2(LT("<co=0065FF><0></co>さんが", charaData_.GetName()), 120, d, 2);
						d += 17;
						g.DrawString("訪れるようになりました。", 120, d, 2);
					} else if (type_ == TYPE_GET_OBJ_FROM_CHARA) { // キャラ紹介
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString2(LT("<co=0065FF><0></co>さんを", charaData_.GetName()), 120, y + 14, 2);
						g.DrawString("紹介してもらいました。", 120, y + 14 + 18, 2);
					}
				} else if (getObjType_ == 3) {
					TenantData tenantData_ = apdat_.tenantData_[getObjValue_];
					g.SetColor(SC_WINDOW_BLACK);
					if (type_ == TYPE_GET_OBJ || type_ == TYPE_GET_OBJ_FROM_AWARD) { // 施設創出
						d = y + 6;
						g.DrawString("新しく", 120, d, 2);
						d += 17;
						g.DrawString2(LT("「<co=0065FF><0></co>」が", tenantData_.name_), 120, d, 2);
						d += 17;
						g.DrawString("建設可能になりました。", 120, d, 2);
					} else if (type_ == TYPE_GET_OBJ_FROM_CHARA) { // 施設紹介
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString2(LT("「<co=0065FF><0></co>」を", tenantData_.name_), 120, y + 14, 2);
						g.DrawString("紹介してもらいました。", 120, y + 14 + 18, 2);
					}
				} else if (getObjType_ == 4) {
					JobData jobData_ = apdat_.jobData_[getObjValue_];
					g.SetColor(SC_WINDOW_BLACK);
					if (type_ == TYPE_GET_OBJ || type_ == TYPE_GET_OBJ_FROM_AWARD) { // 転職
						d = y + 6;
						g.DrawString("新しく", 120, d, 2);
						d += 17;
						g.DrawString2(LT("「<co=0065FF><0></co>」に", jobData_.name_), 120, d, 2);
						d += 17;
						g.DrawString("転職可能になりました。", 120, d, 2);
					} else if (type_ == TYPE_GET_OBJ_FROM_CHARA) { // 職業紹介
						d = y + 6;
						g.DrawString(LT("<0>さんの紹介で", charaData_.GetName()), 120, d, 2);
						d += 17;
						g.DrawString2(LT("「<co=0065FF><0></co>」に", jobData_.name_), 120, d, 2);
						d += 17;
						g.DrawString("転職可能になりました。", 120, d, 2);
					}
				} else if (getObjType_ == 5) { // 武器創出
					WeaponData itemData_ = apdat_.weaponData_[getObjValue_];
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString2(LT("「<co=0065FF><0></co>」を", itemData_.name_), 120, y + 14, 2);
					g.DrawString("入手しました。", 120, y + 32, 2);
				} else if (getObjType_ == 6) { // 防具創出
					ArmourData itemData_ = apdat_.armourData_[getObjValue_];
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString2(LT("「<co=0065FF><0></co>」を", itemData_.name_), 120, y + 14, 2);
					g.DrawString("入手しました。", 120, y + 32, 2);
				} else if (getObjType_ == 7) { // アクセサリ創出
					AccessoryData itemData_ = apdat_.accessoryData_[getObjValue_];
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString2(LT("「<co=0065FF><0></co>」を", itemData_.name_), 120, y + 14, 2);
					g.DrawString("入手しました。", 120, y + 14 + 18, 2);
				} else if (getObjType_ == 8) { // アイテム創出
					ItemData itemData_ = apdat_.itemData_[getObjValue_];
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString2(LT("「<co=0065FF><0></co>」を", itemData_.name_), 120, y + 14, 2);
					g.DrawString("入手しました。", 120, y + 14 + 18, 2);
				} else if (getObjType_ == 9) { // 配置替え
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString2(LT("「<co=0065FF><0></co>」を", LT("配置替え")), 120, y + 14, 2);
					g.DrawString("実行できるようになりました。", 120, y + 14 + 18, 2);
				} else if (getObjType_ == 10) { // MEDAL
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString2(LT("「<co=0065FF><0></co>」を", LT("勲章")), 120, y + 14, 2);
					g.DrawString("入手しました。", 120, y + 14 + 18, 2);
				} else if (getObjType_ == 11) { // 開催可イベント
					AsEventData asEventData_ = apdat_.asEventData_[getObjValue_];
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString2(LT("「<co=0065FF><0></co>」を", asEventData_.name_), 120, y + 14, 2);
					// If the event's EXE_ENABLE bit is not set, the closing line says it can now
					// be held; if it is set, it says it can now be run.
					if (!BitUtil.Check(asEventData_.flag_, (int) AsEventData.CONTROL_FLAG.EXE_ENABLE)) {
						g.DrawString("開催できるようになりました。", 120, y + 14 + 18, 2);
					} else {
						g.DrawString("実行できるようになりました。", 120, y + 14 + 18, 2);
					}
				}

				g.PopClip();

				// The advance cursor appears at frame 40, which is also when the reveal clip above
				// reaches full height.
				if (frame_ >= 40) {
					this.Draw_btmCursor(g);
				}

				GameView.AddTouch(2, TouchOption.Create(2));
			}


			/**
			 * @brief マイホーム
			 */
			else if (type_ == TYPE_GET_MYHOME) { // TYPE_GET_OBJからコピー
				// Page 0 reveals the completion text and shows the cursor after the last
				// GETMYHOME_ANIME1 entry. Later pages hand off to Draw_mentalUp. Both pages draw
				// the home map chip and the jumping owner.
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "マイホーム完成");
				apdat_.DrawBox(g, 15, 139, 224, 202);

				if (page_ == 0) {
					y = 176;
					int itimer2 = GameUtil.RateConvert(frame_, 5, 40, 0, 48, true);
					g.ClipRect(0, y - 18, 240, itimer2);

					CharacterData charaData_ = this.charaData_;

					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString2(LT("<0>さんの", charaData_.GetName()), 120, y - 11, 2);
					g.DrawString("ﾏｲﾎｰﾑが完成しました!", 120, y + 11, 2);

					g.PopClip();

					if (frame_ >= GETMYHOME_ANIME1[GETMYHOME_ANIME1.Length - 1]) {
						this.Draw_btmCursor(g);
					}
				} else {
					udat_.Draw_mentalUp(g, page_, frame_, charaData_);
				}

				y = 66;
				g.DrawImage(apdat_.resCom_.img[39], 30, y, 0, 0, 93, 82);
				g.DrawImage(apdat_.resCom_.img[39], 109, y, 1, 0, 91, 82);
				g.DrawImage(apdat_.resCom_.img[39], 189, y, 1, 0, 20, 82);

				g.SetColor(Graphics.GetColorOfRGB(0x94, 0x94, 0x94));
				g.DrawRect(30, y, 179, 81);


				TenantData tenantData_ = this.tenantData_;
				MapchipData.DrawMapchip2(g, 120, 113, tenantData_.mapchipDataId_, 0);


				x = 175;
				// The owner's feet are at y = 142, on the shadow drawn just below.
				y = 73 + 40 + 17 + 12;

				// 影
				apdat_.DrawSeb(g, x, y, apdat_.resCom_.seb[25], apdat_.resCom_.img[3], 0);

				CharacterData character_ = this.charaData_;
				int k_ = 0;

				int i2 = 0;
				// The cycle is 26 frames: 10 standing frames with pose 0, then 16 frames of pose
				// 6. During those 16 frames the owner rises along a parabola of height 8 and lands
				// at frame 26.
				int frame3 = (frame2_) % 26;
				int mover = 0;
				if (frame3 < 10) {
					k_ = 0;
				} else {
					k_ = 6;
					int frame4 = frame3 - 10;
					mover = -(int) GameUtil.GetParabolaPos(8, 16, frame4);
				}

				UserData.SetDispPlayerData(k_, character_.GetJob().GetImgId(character_), i2, 2, frame2_);
				UserData.DrawDispPlayer(g, x, y + mover);

				GameView.AddTouch(2, TouchOption.Create(2));
			}


			//----------------------

			else if (type_==TYPE_BOSS_APPEAR) {
				// Same backdrop and text reveal as the new-monster screen, but the monster itself
				// is drawn by udat_.Draw_bossAppear. The cursor appears after frame 40.
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "ボス出現！");
				apdat_.DrawBox(g, 15, 139, 224, 202);


				MonsterData monsterData_ = this.monsterData_;
				y = 66;
				g.DrawImage(apdat_.resCom_.img[39], 30, y, 0, 0, 93, 82);
				g.DrawImage(apdat_.resCom_.img[39], 109, y, 1, 0, 91, 82);
				g.DrawImage(apdat_.resCom_.img[39], 189, y, 1, 0, 20, 82);

				g.SetColor(Graphics.GetColorOfRGB(0x94, 0x94, 0x94));
				g.DrawRect(30, y, 179, 81);

				udat_.Draw_bossAppear(g, monsterData_, frame_);

				y = 176;
				int itimer = GameUtil.RateConvert(frame_, 5, 40, 0, 48, true);
				g.ClipRect(0, y - 18, 240, itimer);

				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LT("<0>が", monsterData_.name_), 120, y - 12, 2);
				g.DrawString("出現しました!!", 120, y + 12, 2);

				g.PopClip();

				if (frame_ >= 40) {
					int itimer2 = frame_ - 40;
					this.Draw_btmCursor(g, itimer2);
				}

				GameView.AddTouch(2, TouchOption.Create(2));
			}


			//----------------------
			// kariframe
			//----------------------
			else if (type_==100) {
				// For type 100, all drawing is delegated to udat_.Draw_ma with the current monster
				// and frame, and only the screen-wide touch entry is added here.
				udat_.Draw_ma(g, monsterData_, frame_);

				GameView.AddTouch(2, TouchOption.Create(2));
			}


			//----------------------
		}
		#endregion
	} // SubForm
}
