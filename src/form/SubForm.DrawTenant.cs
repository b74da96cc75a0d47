/*
 * Draws the tenant (facility) screens of the sub-window and hands every other screen type to
 * _drawShopAndEvents. _drawTenant branches on type_ and uses the form state: tenant_ and
 * tenantData_ for the facility, itemData_ for the item being used, ary1 and ary2 for list
 * contents, page_ and value1_ for the mode, scrollValue_ and select_ for list position, and frame_
 * for animation. Along with drawing, each list row, arrow or full-screen tap area is registered
 * through GameView.AddTouch, so the touch regions follow whatever the current draw produced. The
 * two animation screens depend on frame_ changing between calls, because every pose and position
 * is computed from it.
 */
namespace form
{
    using game;
    using bririlin;
    using bririlin.unity;
    using bririlin.unity.surface;
    using bririlin.unity.ui;
    using data;

    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Draws the screen for the current type_. Each layout uses fixed pixel positions inside a
        /// window 220 or 222 wide. For most text and number rows, a MyFormBase.Jp() check picks
        /// between two versions, and the non-Jp version usually changes the font size and nudges
        /// the coordinates.
        /// </summary>
        private void _drawTenant(Graphics g)
        {
            // The shared position variables all start at zero, and each branch sets them again
            // before it draws.
            int init = 0;
            int x, y, cx;
            int cy = init;
            cx = init;
            y = init;
            x = init;
            Font font = g.GetFont(null);
            if (type_ == TYPE_TENANT_INFO)
            {
                Tenant tenant = tenant_;
                TenantData tenantData = tenantData_;
                // kind selects the layout of the info screen. The checks are tested in order, so
                // type_ 12 takes priority over any distinctionIndex_. For example, a facility with
                // type_ 2 and distinctionIndex_ 6 gets kind 2, not 4, because the
                // distinctionIndex_ check comes first. Anything that matches none of the checks
                // gets kind 3, which is the full layout with price, level, quality and charm.
                int kind = 0;
                if (tenantData.type_ == 12)
                {
                    kind = 0;
                }
                else if (tenantData.distinctionIndex_ == 1 || tenantData.distinctionIndex_ == 4 || tenantData.distinctionIndex_ == 5)
                {
                    kind = 1;
                }
                else if (tenantData.distinctionIndex_ == 6)
                {
                    kind = 2;
                }
                else if (tenantData.type_ == 2)
                {
                    kind = 4;
                }
                else
                {
                    kind = 3;
                }
                // A kind 3 facility seen in mode value1_ 0 gets a two-page title showing page_ + 1
                // out of 2, plus the title-bar arrows. Every other case gets a plain title with no
                // paging arrows.
                if (kind == 3 && value1_ == 0)
                {
                    apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, MyFormBase.LT("施設情報 <0>/2", (long)(page_ + 1)));
                    apdat_.DrawBox(g, 17, 74, 219, 184);
                    Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);
                }
                else
                {
                    apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "施設情報");
                    apdat_.DrawBox(g, 17, 74, 219, 184);
                }
                // The header row on page 0 shows the facility icon and name. After that, a kind 3
                // facility gets its price and a kind 1 facility gets the number of entries in
                // ary1.
                if (page_ == 0)
                {
                    x = 21;
                    y = 66;
                    Draw_icon(g, x, y, 9, tenantData.icon_);
                    x = 41;
                    y = 69;
                    g.SetColor(SC_WINDOW_BLACK);
                    if (MyFormBase.Jp())
                    {
                        g.DrawString(tenantData.name_, (float)x, (float)y, 1);
                    }
                    else
                    {
                        // Outside Jp, the name is drawn at font size 11, and ResetFontSize
                        // restores the size so the following text is not affected.
                        SetFontSize(g, 11);
                        g.DrawString(tenantData.name_, (float)x, (float)y, 1);
                        ResetFontSize(g);
                    }
                    if (kind == 3)
                    {
                        x = 140;
                        g.SetColor(SC_WINDOW_BLUE);
                        if (MyFormBase.Jp())
                        {
                            g.DrawString("価格", (float)(x - 4), (float)y);
                        }
                        else
                        {
                            SetFontSize(g, 10);
                            g.DrawString("価格", (float)(x - 4 - 3), (float)(y + 1));
                            ResetFontSize(g);
                        }
                        int price = 0;
                        // value1_ chooses the value shown. Mode 0 adds bonuses from the tenant
                        // instance through GetTenantParamAndBonus, and mode 1 shows the plain
                        // GetTenantParam value. Parameter index 0 is the price in both cases.
                        if (value1_ == 0)
                        {
                            price = tenantData.GetTenantParamAndBonus(0, tenant);
                            int priceLimit = tenantData.GetTenantParamLimit(0);
                            // The marker image 129 is drawn next to the label when the price with
                            // bonuses has reached GetTenantParamLimit(0). This happens only in
                            // mode 0.
                            if (price >= priceLimit)
                            {
                                g.DrawImage(apdat_.resCom_.img[129], (float)(x - 4 + 24), (float)(y + 3));
                            }
                        }
                        else
                        {
                            price = tenantData.GetTenantParam(0);
                        }
                        apdat_.Draw_money(g, x + 83, y + 1, price, 15);
                    }
                    else if (kind == 1)
                    {
                        x = 140;
                        g.SetColor(SC_WINDOW_BLUE);
                        g.DrawString("種類", (float)x, (float)y);
                        // The count drawn here is the size of ary1, which holds the list of goods
                        // on sale that the kind 1 message further down refers to.
                        apdat_.DrawNumImage(g, 15, (long)ary1.Size(), x + 74, y + 1, 0, 4);
                    }
                }
                else if (page_ == 1)
                {
                    // The page 1 header shows the section label and the upkeep, which is parameter
                    // index 3 including bonuses from the tenant.
                    x = 33;
                    y = 69;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("施設ボーナス", (float)(x - 6), (float)y, 1);
                    x = 140;
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString("維持費", (float)(x - 8), (float)y);
                    int upkeep = tenantData.GetTenantParamAndBonus(3, tenant);
                    apdat_.Draw_money(g, x + 74, y + 1, upkeep, 15);
                }
                // The page 0 body starts with a 98x75 framed preview of the facility's map chip.
                // Its left edge is x 23 for kind 3, which leaves room for the parameter boxes that
                // start at x 123. For the other kinds the preview is centred on x 120 (120 - 98/2
                // = 71).
                if (page_ == 0)
                {
                    x = 23;
                    y = 88;
                    int rectW = 98;
                    int rectH = 75;
                    if (kind == 0 || kind == 1 || kind == 2 || kind == 4 || kind == 5)
                    {
                        x = 120 - rectW / 2;
                    }
                    g.SetColor(Graphics.GetColorOfRGB(186, 219, 166));
                    g.DrawRect(x, y, rectW - 1, rectH - 1);
                    g.SetColor(Graphics.GetColorOfRGB(219, 249, 207));
                    g.FillRect(x + 1, y + 1, rectW - 2, rectH - 2);
                    // The clip keeps the map chip inside the preview box, and it must be paired
                    // with the PopClip that follows. Otherwise every later draw on this frame
                    // would stay clipped.
                    g.ClipRect(x, y, rectW, rectH, true);
                    // The map chip is drawn centred in the box, at (x + 49, y + 37).
                    MapchipData.DrawMapchip2(g, x + rectW / 2, y + rectH / 2, tenantData.mapchipDataId_, 0);
                    g.PopClip();
                    // The level badge sits under the preview. When lv_ is 5, image 129 replaces
                    // the number. Otherwise lv_ is drawn with the number style 12. Outside Jp both
                    // are shifted 2 pixels to the right.
                    if (kind == 3)
                    {
                        x = 25;
                        y = 151;
                        g.DrawImage(apdat_.resCom_.img[38], (float)x, (float)y);
                        if (MyFormBase.Jp())
                        {
                            if (tenantData.lv_ == 5)
                            {
                                g.DrawImage(apdat_.resCom_.img[129], (float)(x + 28 - 9), (float)(y + 3));
                            }
                            else
                            {
                                apdat_.DrawNumImage(g, 12, (long)tenantData.lv_, x + 28, y, 0, 4);
                            }
                        }
                        else if (tenantData.lv_ == 5)
                        {
                            g.DrawImage(apdat_.resCom_.img[129], (float)(x + 28 - 9 + 2), (float)(y + 3));
                        }
                        else
                        {
                            apdat_.DrawNumImage(g, 12, (long)tenantData.lv_, x + 28 + 2, y, 0, 4);
                        }
                    }
                    // A kind 0 facility is a home. Its resident is looked up through the tenant's
                    // myHomeCharaDataId_ and drawn as an animated figure.
                    if (kind == 0)
                    {
                        x = 145;
                        y = 155;
                        CharacterData resident = apdat_.characterData_[tenant.myHomeCharaDataId_];
                        // Walk frame index 0–3, which advances every 4 frames. For example, frame_
                        // 37 gives 37 % 16 = 5, and 5 / 4 = 1.
                        int imgCnt = frame_ % 16 / 4;
                        UserData.SetDispPlayerData(0, resident.GetJob().GetImgId(resident), imgCnt, 1, frame_);
                        UserData.DrawDispPlayer(g, x, y, resident.GetWeapon().id_, imgCnt);
                    }
                    // A kind 3 facility gets two boxes with the same border and fill colours. The
                    // upper box, 91x35 at y 88, holds the quality and charm rows. The lower box,
                    // 91x39 at y 124, holds the effect rows.
                    if (kind == 3)
                    {
                        x = 123;
                        y = 88;
                        rectW = 91;
                        rectH = 35;
                        g.SetColor(Graphics.GetColorOfRGB(255, 207, 99));
                        g.DrawRect(x, y, rectW - 1, rectH - 1);
                        g.SetColor(Graphics.GetColorOfRGB(255, 250, 213));
                        g.FillRect(x + 1, y + 1, rectW - 2, rectH - 2);
                        x = 123;
                        y = 124;
                        rectW = 91;
                        rectH = 39;
                        g.SetColor(Graphics.GetColorOfRGB(255, 207, 99));
                        g.DrawRect(x, y, rectW - 1, rectH - 1);
                        g.SetColor(Graphics.GetColorOfRGB(255, 250, 213));
                        g.FillRect(x + 1, y + 1, rectW - 2, rectH - 2);
                        x = 136;
                        y = 93;
                        string[] paramNames = new string[]
                        {
                            "品質",
                            "魅力"
                        };
                        // There is one row per label, 15 pixels apart. The row index is also the
                        // parameter index minus one: row 0 reads parameter 1 and row 1 reads
                        // parameter 2.
                        for (int row = 0; row < paramNames.Length; row++)
                        {
                            cy = y + row * 15;
                            g.SetColor(SC_WINDOW_BLUE);
                            if (MyFormBase.Jp())
                            {
                                g.DrawString(paramNames[row], (float)x, (float)cy);
                            }
                            else
                            {
                                int offsetX = -3;
                                int offsetY = 2;
                                SetFontSize(g, 8);
                                g.DrawString(paramNames[row], (float)(x - 3 + offsetX), (float)(cy + offsetY));
                                ResetFontSize(g);
                            }
                            // Mode 0 shows values with bonuses and mode 1 shows base values. For
                            // any other value1_, value stays 0 and both rows show zero.
                            int value = 0;
                            if (value1_ == 0)
                            {
                                if (row == 0)
                                {
                                    value = tenantData.GetTenantParamAndBonus(1, tenant);
                                }
                                else if (row == 1)
                                {
                                    value = tenantData.GetTenantParamAndBonus(2, tenant);
                                }
                            }
                            else if (value1_ == 1)
                            {
                                if (row == 0)
                                {
                                    value = tenantData.GetTenantParam(1);
                                }
                                else if (row == 1)
                                {
                                    value = tenantData.GetTenantParam(2);
                                }
                            }
                            // The limit marker appears only in mode 0, when the bonus value has
                            // reached the parameter's limit. This is the same rule used for the
                            // price in the header.
                            if (value1_ == 0)
                            {
                                int limit = 0;
                                if (row == 0)
                                {
                                    limit = tenantData.GetTenantParamLimit(1);
                                }
                                else if (row == 1)
                                {
                                    limit = tenantData.GetTenantParamLimit(2);
                                }
                                if (value >= limit)
                                {
                                    g.DrawImage(apdat_.resCom_.img[129], (float)(x + 24), (float)(cy + 3));
                                }
                            }
                            if (MyFormBase.Jp())
                            {
                                apdat_.DrawNumImage(g, 15, (long)value, x + 69, cy, 0, 4);
                            }
                            else
                            {
                                apdat_.DrawNumImage(g, 15, (long)value, x + 69 + 2, cy, 0, 4);
                            }
                        }
                        x = 136;
                        y = 127;
                        // Each entry of effectTUseType_ gets one row, 17 pixels apart, with the
                        // effect icon on the left. effectTUseValue_ at the same index gives the
                        // number of star frames.
                        for (int effect = 0; effect < tenantData.effectTUseType_.Length; effect++)
                        {
                            cx = x;
                            cy = y + 17 * effect;
                            int effectType = tenantData.effectTUseType_[effect];
                            Draw_icon(g, cx, cy, 7, effectType);
                            // The stars are placed from the right. Star 0 is at cx + 56 and each
                            // further star is 8 pixels to the left. A value of 3, for example,
                            // draws stars at cx + 56, + 48 and + 40.
                            for (int star = 0; star < tenantData.effectTUseValue_[effect]; star++)
                            {
                                apdat_.resCom_.seb[15].DrawFrame(g, cx + 64 - star * 8 - 8, cy + 3, apdat_.resCom_.img, 14, -1);
                            }
                        }
                    }
                    // The status line at y 172 is mostly drawn centred on x 120 (alignment
                    // argument 2), and its wording depends on kind.
                    y = 172;
                    if (kind == 0)
                    {
                        CharacterData owner = apdat_.characterData_[tenant.myHomeCharaDataId_];
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(MyFormBase.LT("<0>さんの住居です", owner.GetName()), 120f, (float)y, 2);
                    }
                    else if (kind == 5)
                    {
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString("冒険者の休憩場所です", 120f, (float)y, 2);
                    }
                    else if (kind == 1)
                    {
                        // distinctionIndex_ 1, 4 and 5 are exactly the values that produce kind 1,
                        // so one of the three goods names is always chosen here.
                        string text = string.Empty;
                        if (tenantData.distinctionIndex_ == 1)
                        {
                            text = MyFormBase.LT("武器");
                        }
                        else if (tenantData.distinctionIndex_ == 4)
                        {
                            text = MyFormBase.LT("防具");
                        }
                        else if (tenantData.distinctionIndex_ == 5)
                        {
                            text = MyFormBase.LT("ｱｸｾｻﾘｰ");
                        }
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(MyFormBase.LT("<0>を売っています", text), 120f, (float)y, 2);
                    }
                    else if (kind == 2)
                    {
                        g.SetColor(SC_WINDOW_BLACK);
                        // When ary1 is empty, a separate message replaces the count message.
                        if (ary1.Size() == 0)
                        {
                            g.DrawString("現在入居希望者はいません", 120f, (float)y, 2);
                        }
                        else
                        {
                            g.DrawString(MyFormBase.LT("現在<0>名の入居希望者がいます", (long)ary1.Size()), 120f, (float)y, 2);
                        }
                    }
                    else if (kind == 4)
                    {
                        // A kind 4 facility lists what it adds to surrounding facilities.
                        // effectAroundTenantValue_[0] is shown as money next to the price label
                        // and [1] next to the quality label. Both are right-aligned with alignment
                        // argument 4. The non-Jp version uses font size 10, moves the columns, and
                        // drops the text 1 pixel.
                        if (MyFormBase.Jp())
                        {
                            SetFontSize(g, 11);
                            cx = 54;
                            g.SetColor(SC_WINDOW_BLUE);
                            g.DrawString("価格", (float)cx, (float)y);
                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString("+" + MyFormBase.YEN("G", (long)tenantData.effectAroundTenantValue_[0]), (float)(cx + 64), (float)y, 4);
                            cx = 134;
                            g.SetColor(SC_WINDOW_BLUE);
                            g.DrawString("品質", (float)cx, (float)y);
                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString("+" + tenantData.effectAroundTenantValue_[1], (float)(cx + 53), (float)y, 4);
                            ResetFontSize(g);
                        }
                        else
                        {
                            int lineOffset = 1;
                            SetFontSize(g, 10);
                            cx = 58;
                            g.SetColor(SC_WINDOW_BLUE);
                            g.DrawString("価格", (float)cx, (float)(y + lineOffset));
                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString("+" + MyFormBase.YEN("G", (long)tenantData.effectAroundTenantValue_[0]), (float)(cx + 64 - 14), (float)(y + lineOffset), 4);
                            cx = 128;
                            g.SetColor(SC_WINDOW_BLUE);
                            g.DrawString("品質", (float)cx, (float)(y + lineOffset));
                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString("+" + tenantData.effectAroundTenantValue_[1], (float)(cx + 53), (float)(y + lineOffset), 4);
                            ResetFontSize(g);
                        }
                    }
                    else if (kind == 3)
                    {
                        // At the level cap of 5, a fixed message is shown. Below the cap, the
                        // remainder is GetNextLvUpNum() - tenantUserNum_. For example, 30 needed
                        // with 22 users shows 8. In English, image 178 is drawn after the number.
                        if (tenantData.lv_ == 5)
                        {
                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString("最高レベルに達しています", 45f, (float)y, 1);
                        }
                        else
                        {
                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString("次のレベルまであと", 45f, (float)y, 1);
                            x = 188;
                            apdat_.DrawNumImage(g, 16, (long)(tenantData.GetNextLvUpNum() - tenantData.tenantUserNum_), x, y, 0, 4);
                            if (En())
                            {
                                g.DrawImage(apdat_.resCom_.img[178], (float)(x + 1 + 2), (float)(y + 3 - 1));
                            }
                        }
                    }
                }
                else if (page_ == 1)
                {
                    // The page 1 body is the list of bonuses from surrounding facilities in ary2.
                    // Each element is an int[], where [0] indexes apdat_.tenantData_ and [1] is
                    // shown as a number after the facility name, plus one.
                    x = 26;
                    y = 97;
                    if (ary2.Size() == 0)
                    {
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString("ボーナスはありません", 120f, (float)y, 2);
                    }
                    // At most 5 rows are drawn, starting at scrollValue_ and spaced 19 pixels
                    // apart. With scrollValue_ 3, for example, indexes 3 to 7 fill rows 0 to 4 and
                    // the loop stops at index 8.
                    for (int index = scrollValue_; index < ary2.Size(); index++)
                    {
                        int row = index - scrollValue_;
                        if (row >= 5)
                        {
                            break;
                        }
                        int[] bonus = (int[])ary2.ElementAt(index);
                        TenantData bonusTenant = apdat_.tenantData_[bonus[0]];
                        cx = x;
                        cy = y + row * 19;
                        // select_ is compared with the absolute list index, so the cursor is only
                        // drawn when the selection is within the visible window.
                        if (index == select_)
                        {
                            apdat_.resCom_.seb[21].Draw(g, (float)(cx - 9), (float)(cy + 8), apdat_.resCom_.img, -1);
                        }
                        // Each row registers a touch area 231 wide that starts 27 pixels to the
                        // left of the icon. Its id ORs the fixed value 131072 with the row's list
                        // index, so each visible row has its own id.
                        surface.GameView.AddTouch(g, 11, cx - 7 - 20, cy - 2, 231, 18, 131072 | index);
                        Draw_icon(g, cx, cy - 2, 9, bonusTenant.icon_);
                        g.SetColor(SC_WINDOW_BLACK);
                        if (MyFormBase.Jp())
                        {
                            g.DrawString(bonusTenant.name_ + string.Empty + (bonus[1] + 1), (float)(cx + 18), (float)cy);
                        }
                        else
                        {
                            int nameOffset = 1;
                            SetFontSize(g, 10);
                            g.DrawString(bonusTenant.name_ + string.Empty + (bonus[1] + 1), (float)(cx + 18), (float)(cy + nameOffset));
                            ResetFontSize(g);
                        }
                        g.SetColor(SC_WINDOW_BLACK);
                        if (MyFormBase.Jp())
                        {
                            // A neighbour with type_ 2 contributes price and quality, using
                            // effectAroundTenantValue_ [0] and [1]. Any other neighbour
                            // contributes only the charm value from [0]. The <co=…> tags colour
                            // the label through DrawString2.
                            if (bonusTenant.type_ == 2)
                            {
                                g.DrawString2("<co=0065FF>" + MyFormBase.LT("価格") + "</co>+" + bonusTenant.effectAroundTenantValue_[0], (float)(cx + 95), (float)cy);
                                g.DrawString2("<co=0065FF>" + MyFormBase.LT("品質") + "</co>+" + bonusTenant.effectAroundTenantValue_[1], (float)(cx + 145), (float)cy);
                            }
                            else
                            {
                                g.DrawString2("<co=0065FF>" + MyFormBase.LT("魅力") + "</co>+" + bonusTenant.effectAroundTenantValue_[0], (float)(cx + 121), (float)cy);
                            }
                        }
                        else
                        {
                            int valueOffset = 2;
                            SetFontSize(g, 9);
                            if (bonusTenant.type_ == 2)
                            {
                                g.DrawString2("<co=0065FF>" + MyFormBase.LT("価格") + "</co>+" + bonusTenant.effectAroundTenantValue_[0], (float)(cx + 95 + 5 + 4), (float)(cy + valueOffset));
                                g.DrawString2("<co=0065FF>" + MyFormBase.LT("品質") + "</co>+" + bonusTenant.effectAroundTenantValue_[1], (float)(cx + 145 - 7 + 4), (float)(cy + valueOffset));
                            }
                            else
                            {
                                g.DrawString2("<co=0065FF>" + MyFormBase.LT("魅力") + "</co>+" + bonusTenant.effectAroundTenantValue_[0], (float)(cx + 121 + 4), (float)(cy + valueOffset));
                            }
                            ResetFontSize(g);
                        }
                    }
                    // The scroll bar receives ary2.Size() - 1 as its maximum and 5 as the visible
                    // row count. For an empty list that maximum is -1.
                    apdat_.DrawVerticalScroll2(g, 221, 85, 4, 110, scrollValue_, ary2.Size() - 1, 5);
                }
                // Bottom prompts are shown only in mode 0. On page 1 the cursor flag is false, so
                // no selection cursor appears on the prompt while the bonus list is showing.
                if (page_ == 0 || page_ == 1)
                {
                    if (value1_ == 0)
                    {
                        bool showCursor = true;
                        if (page_ == 1)
                        {
                            showCursor = false;
                        }
                        y = 197;
                        if (kind == 1)
                        {
                            Draw_btmMsg(g, "売り物を見る", y, true, showCursor);
                        }
                        else if (kind == 2)
                        {
                            Draw_btmMsg(g, "入居希望者", y, true, showCursor);
                        }
                        else if (kind == 4)
                        {
                            // A kind 4 facility has no action, so a plain centred line replaces
                            // the prompt.
                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString("周囲に好影響を与えます", 120f, (float)(y + 2), 2);
                        }
                        else if (kind == 3)
                        {
                            // A kind 3 facility offers item use on page 0. On page 1 the bottom
                            // bar is a caption for the bonus list, with both flags false.
                            if (page_ == 0)
                            {
                                Draw_btmMsg(g, "ｱｲﾃﾑを使用する", y, true, showCursor);
                            }
                            else if (page_ == 1)
                            {
                                Draw_btmMsg(g, "周囲の施設からのボーナス", y, false, false);
                            }
                        }
                    }
                }
                // In mode 1 a touch entry is registered with TouchOption 2 and no rectangle. This
                // is the same call the animation screens use after drawing.
                if (value1_ == 1)
                {
                    surface.GameView.AddTouch(2, TouchOption.Create(2));
                }
            }
            else if (type_ == TYPE_TENANT_ITEMSELECT)
            {
                // The item-select screen lists ary1 as ItemData in a 5-row, 19-pixel scroll
                // window, showing each item's name and haveNum_. It also shows how strongly the
                // selected item raises each facility parameter.
                apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "施設強化");
                apdat_.DrawBox(g, 17, 74, 219, 184);
                y = 69;
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("名前", 30f, (float)y);
                g.DrawString("残り", 185f, (float)y);
                x = 30;
                y = 97;
                for (int index = scrollValue_; index < ary1.Size(); index++)
                {
                    int row = index - scrollValue_;
                    if (row >= 5)
                    {
                        break;
                    }
                    ItemData itemData = (ItemData)ary1.ElementAt(index);
                    cx = x;
                    cy = y + row * 19;
                    // The selection highlight is filled before the icon and name are drawn, so it
                    // stays behind them.
                    if (index == select_)
                    {
                        g.SetColor(SC_WINDOW_SELECT);
                        g.FillRect((float)(cx - 7), (float)(cy - 2), 191f, 16f);
                    }
                    // The row touch area matches the highlight rectangle (191x16). It uses the
                    // same index-based id as the other lists and adds side margins of 29.
                    surface.GameView.AddTouch(g, 11, cx - 7, cy - 2, 191, 16, 131072 | index, TouchOption.Create(16).Margin(29, 29, 0, 0));
                    if (index == select_)
                    {
                        apdat_.resCom_.seb[21].Draw(g, (float)(cx - 9), (float)(cy + 8), apdat_.resCom_.img, -1);
                    }
                    Draw_icon(g, cx, cy - 2, 1, itemData.icon_);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(itemData.name_, (float)(cx + 20), (float)cy);
                    int haveNum = itemData.haveNum_;
                    apdat_.DrawNumImage(g, 12, (long)haveNum, 210, cy + 1, 0, 4);
                }
                apdat_.DrawVerticalScroll2(g, 221, 85, 4, 110, scrollValue_, ary1.Size() - 1, 5);
                y = 199;
                // The selected item is read from ary1 at select_ whether or not that row is
                // visible. The list must therefore contain at least select_ + 1 entries when this
                // screen is drawn.
                ItemData selectedItem = (ItemData)ary1.ElementAt(select_);
                int upLevel = 1;
                if (MyFormBase.Jp())
                {
                    x = 30;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("価格", (float)x, (float)y);
                    // Each tenantItemUp_ entry is mapped to a plus level from 0 to 3 for
                    // Draw_plus_left. Entry [0] (price) uses the steps 0, below 50, below 100, and
                    // 100 or more, so 75 gives level 2. Entries [1] and [2] use the steps 0, below
                    // 3, below 6, and 6 or more, so 4 gives level 2. Any nonzero value below the
                    // first step, including a negative one, gives level 1.
                    if (selectedItem.tenantItemUp_[0] == 0)
                    {
                        upLevel = 0;
                    }
                    else if (selectedItem.tenantItemUp_[0] < 50)
                    {
                        upLevel = 1;
                    }
                    else if (selectedItem.tenantItemUp_[0] < 100)
                    {
                        upLevel = 2;
                    }
                    else
                    {
                        upLevel = 3;
                    }
                    apdat_.Draw_plus_left(g, x + 24 + 2, y + 1, upLevel, 15);
                    x = 94;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("品質", (float)x, (float)y);
                    if (selectedItem.tenantItemUp_[1] == 0)
                    {
                        upLevel = 0;
                    }
                    else if (selectedItem.tenantItemUp_[1] < 3)
                    {
                        upLevel = 1;
                    }
                    else if (selectedItem.tenantItemUp_[1] < 6)
                    {
                        upLevel = 2;
                    }
                    else
                    {
                        upLevel = 3;
                    }
                    apdat_.Draw_plus_left(g, x + 24 + 2, y + 1, upLevel, 15);
                    x = 158;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("魅力", (float)x, (float)y);
                    if (selectedItem.tenantItemUp_[2] == 0)
                    {
                        upLevel = 0;
                    }
                    else if (selectedItem.tenantItemUp_[2] < 3)
                    {
                        upLevel = 1;
                    }
                    else if (selectedItem.tenantItemUp_[2] < 6)
                    {
                        upLevel = 2;
                    }
                    else
                    {
                        upLevel = 3;
                    }
                    apdat_.Draw_plus_left(g, x + 24 + 2, y + 1, upLevel, 15);
                }
                else
                {
                    // Same mapping as the Jp branch. The only differences are font size 8, a
                    // 2-pixel drop on the labels, and the plus marks drawn 4 pixels further right.
                    x = 30;
                    g.SetColor(SC_WINDOW_BLACK);
                    SetFontSize(g, 8);
                    int textOffset = 2;
                    g.DrawString("価格", (float)x, (float)(y + textOffset));
                    if (selectedItem.tenantItemUp_[0] == 0)
                    {
                        upLevel = 0;
                    }
                    else if (selectedItem.tenantItemUp_[0] < 50)
                    {
                        upLevel = 1;
                    }
                    else if (selectedItem.tenantItemUp_[0] < 100)
                    {
                        upLevel = 2;
                    }
                    else
                    {
                        upLevel = 3;
                    }
                    apdat_.Draw_plus_left(g, x + 24 + 2 + 4, y + 1, upLevel, 15);
                    x = 94;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("品質", (float)x, (float)(y + textOffset));
                    if (selectedItem.tenantItemUp_[1] == 0)
                    {
                        upLevel = 0;
                    }
                    else if (selectedItem.tenantItemUp_[1] < 3)
                    {
                        upLevel = 1;
                    }
                    else if (selectedItem.tenantItemUp_[1] < 6)
                    {
                        upLevel = 2;
                    }
                    else
                    {
                        upLevel = 3;
                    }
                    apdat_.Draw_plus_left(g, x + 24 + 2 + 4, y + 1, upLevel, 15);
                    x = 158;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("魅力", (float)x, (float)(y + textOffset));
                    if (selectedItem.tenantItemUp_[2] == 0)
                    {
                        upLevel = 0;
                    }
                    else if (selectedItem.tenantItemUp_[2] < 3)
                    {
                        upLevel = 1;
                    }
                    else if (selectedItem.tenantItemUp_[2] < 6)
                    {
                        upLevel = 2;
                    }
                    else
                    {
                        upLevel = 3;
                    }
                    apdat_.Draw_plus_left(g, x + 24 + 2 + 4, y + 1, upLevel, 15);
                    ResetFontSize(g);
                }
                // The up and down arrow touch areas are centred around x 120 and placed arrowSpan
                // (175) pixels apart, at y 48 and 223.
                x = 120;
                y = 48;
                int arrowSpan = 175;
                // When udArrowCnt is 0, plain 70x30 rectangles are registered. Otherwise the areas
                // come from sprite set seb[3], frames 0 and 1, with asymmetric margins: the down
                // arrow is drawn 23 pixels higher and given extra bottom margin.
                if (udArrowCnt == 0)
                {
                    TouchOption upTouch = TouchOption.Create(2);
                    TouchOption downTouch = TouchOption.Create(2);
                    surface.GameView.AddTouch(g, 2, x - 25 - 5, y, 70, 30, 786632, upTouch);
                    surface.GameView.AddTouch(g, 2, x - 25 - 5, y + arrowSpan, 70, 30, 786632, downTouch);
                }
                else
                {
                    TouchOption upTouch = TouchOption.Create(2);
                    TouchOption downTouch = TouchOption.Create(2);
                    surface.GameView.AddTouch(g, 23, x, y + 37, apdat_.resCom_.seb[3], 0, 17, upTouch.Margin(40, 40, 45, 0));
                    surface.GameView.AddTouch(g, 23, x, y + arrowSpan - 23, apdat_.resCom_.seb[3], 1, 19, downTouch.Margin(40, 40, -15, 60));
                }
            }
            else if (type_ == TYPE_TENANT_ANIME1)
            {
                // The first item-use animation has three parts. The player walks in and throws the
                // item at the facility's map chip, an effect plays at the landing point, and the
                // rows below list the parameter values.
                apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "施設強化");
                apdat_.DrawBox(g, 15, 139, 224, 202);
                TenantData targetTenant = tenantData_;
                ItemData usedItem = itemData_;
                y = 68;
                g.DrawImage(apdat_.resEvent_.img[14], 30f, (float)y);
                x = 77;
                y = 71;
                g.DrawImage(apdat_.resEvent_.img[16], (float)x, (float)y);
                x = 24;
                y = 70;
                int mapW = 98;
                int mapH = 70;
                x = 120 - mapW / 2;
                // This clip is 80x64 at (80, 74), tighter than the map chip's computed centre box.
                // It must be popped before the player is drawn under a different clip.
                g.ClipRect(80f, 74f, 80f, 64f, true);
                MapchipData.DrawMapchip2(g, x + mapW / 2, y + mapH / 2, targetTenant.mapchipDataId_, 0);
                g.PopClip();
                CharacterData player = apdat_.characterData_[0];
                JobData job = player.GetJob();
                int jobClipMode = 0;
                int imgCnt = 0;
                int jobClipCol = 2;
                int startX = 240;
                int baseX = 198;
                cx = baseX;
                int drawItemX = 0;
                int drawItemY = 0;
                // The phase is chosen from the TENANTITEM_ANIME_TIME1 thresholds, which must
                // increase for the branches to match in order. Before [0], the player stands off
                // to the right at x 240. From [0] to [1], the player walks from 240 to 198 through
                // RateConvert, with a 4-frame walk cycle. Until [2] the player stands. Until [3]
                // the player uses clip mode 10. From [4] to [5] the player plays a
                // 3-frame-per-image cycle. Between [3] and [4], and from [5] on, the initial
                // values apply: mode 0 and image 0.
                if (frame_ < TENANTITEM_ANIME_TIME1[0])
                {
                    jobClipMode = 8;
                    cx = startX;
                }
                else if (frame_ < TENANTITEM_ANIME_TIME1[1])
                {
                    jobClipMode = 8;
                    imgCnt = frame_ % 16 / 4;
                    cx = GameUtil.RateConvert(frame_, TENANTITEM_ANIME_TIME1[0], TENANTITEM_ANIME_TIME1[1], startX, baseX, true);
                }
                else if (frame_ < TENANTITEM_ANIME_TIME1[2])
                {
                    jobClipMode = 8;
                }
                else if (frame_ < TENANTITEM_ANIME_TIME1[3])
                {
                    jobClipMode = 10;
                    imgCnt = 0;
                }
                else if (frame_ >= TENANTITEM_ANIME_TIME1[4] && frame_ < TENANTITEM_ANIME_TIME1[5])
                {
                    jobClipMode = 0;
                    imgCnt = frame_ % 12 / 3;
                }
                cy = 144;
                // Before [2], the item rides with the player at cx, and its height offset comes
                // from the current walk image through GetHaveObjOffset.
                if (frame_ < TENANTITEM_ANIME_TIME1[2])
                {
                    drawItemX = cx;
                    drawItemY = cy + Character2.GetHaveObjOffset(imgCnt);
                }
                else if (frame_ < TENANTITEM_ANIME_TIME1[6])
                {
                    // After [2] the item is thrown. endFrame is 20 * 4 / 3 = 26 in integer
                    // arithmetic. The RateConvert and GetParabolaValue curves span 26 frames, but
                    // the item is drawn only for elapsed 0 to 20, so it disappears before the end
                    // of both curves.
                    int elapsed = frame_ - TENANTITEM_ANIME_TIME1[2];
                    int throwFrames = 20;
                    int endFrame = throwFrames * 4 / 3;
                    int arcHeight = 28;
                    if (elapsed >= 0 && elapsed <= throwFrames)
                    {
                        drawItemX = GameUtil.RateConvert(elapsed, 0, endFrame, baseX, baseX - 108, true);
                        drawItemY = cy - 16 - (int)GameUtil.GetParabolaValue(arcHeight, endFrame, elapsed);
                    }
                    // The hit effect runs for elapsed 23 to 34, three frames after the item
                    // vanishes. effectFrame % 12 / 4 gives effect images 0, 1 and 2, four frames
                    // each. The effect is placed at the curve point for elapsed 20, but using
                    // baseX - 102 instead of baseX - 108, and 2 pixels higher.
                    if (elapsed >= throwFrames + 3 && elapsed < throwFrames + 3 + 12)
                    {
                        int effectFrame = elapsed - (throwFrames + 3);
                        int imgNo = effectFrame % 12 / 4;
                        int execX = GameUtil.RateConvert(throwFrames, 0, endFrame, baseX, baseX - 102, true);
                        int execY = cy - 18 - (int)GameUtil.GetParabolaValue(arcHeight, endFrame, throwFrames);
                        apdat_.DrawSeb(g, execX, execY, apdat_.resEffect_.seb[6], apdat_.resEffect_.img[6], imgNo);
                        // The sound effect is triggered only on the frame where elapsed equals 23,
                        // so it plays once while the effect runs across 12 frames.
                        if (elapsed == throwFrames + 3)
                        {
                            apdat_.PlaySe(8);
                        }
                    }
                }
                // When no branch has set them, drawItemX and drawItemY are still 0, so the icon is
                // drawn at (-8, -16). That point lies left of this clip, which starts at x 30, so
                // the item is not visible outside the throw.
                g.ClipRect(30f, 0f, 180f, 240f, true);
                UserData.SetDispPlayerData(jobClipMode, job.GetImgId(player), imgCnt, jobClipCol, frame_);
                UserData.DrawDispPlayer(g, cx, cy, -1, imgCnt);
                Draw_icon(g, drawItemX - 8, drawItemY - 16, 1, usedItem.icon_);
                g.PopClip();
                x = 48;
                y = 158;
                // There is one row per TENANTITEM_NAME entry, 18 pixels apart. Each value is read
                // from row 0 of the static tenantItemParam table and compared with this facility's
                // limit for that parameter index. When the value reaches the limit, marker image
                // 129 is drawn.
                for (int param = 0; param < TenantData.TENANTITEM_NAME.Length; param++)
                {
                    cy = y + param * 18;
                    g.SetColor(SC_WINDOW_BLUE);
                    if (MyFormBase.Jp())
                    {
                        g.DrawString(TenantData.TENANTITEM_NAME[param], (float)x, (float)cy);
                    }
                    else
                    {
                        int offsetX = -9;
                        int offsetY = 1;
                        SetFontSize(g, 9);
                        g.DrawString(TenantData.TENANTITEM_NAME[param], (float)(x + offsetX), (float)(cy + offsetY));
                        ResetFontSize(g);
                    }
                    int value = TenantData.tenantItemParam[0][param];
                    int tenantParamLimit = targetTenant.GetTenantParamLimit(param);
                    if (value >= tenantParamLimit)
                    {
                        g.DrawImage(apdat_.resCom_.img[129], (float)(x + 24), (float)(cy + 3));
                    }
                    // Parameter 0 is drawn as money, and the rest as plain numbers, all at x + 86.
                    if (param == 0)
                    {
                        apdat_.Draw_money(g, x + 86, cy, value, 15);
                    }
                    else
                    {
                        apdat_.DrawNumImage(g, 15, (long)value, x + 86, cy, 0, 4);
                    }
                }
                surface.GameView.AddTouch(2, TouchOption.Create(2));
            }
            else if (type_ == TYPE_TENANT_ANIME2)
            {
                // The second animation screen uses the same window and box as the first.
                // udat_.Draw_tenantStrength draws the facility content for the current frame_, and
                // the player stands still at (198, 144) with walk image 0.
                apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "施設強化");
                apdat_.DrawBox(g, 15, 139, 224, 202);
                TenantData targetTenant = tenantData_;
                udat_.Draw_tenantStrength(g, targetTenant, frame_, true);
                cx = 198;
                cy = 144;
                CharacterData player = apdat_.characterData_[0];
                UserData.SetDispPlayerData(0, player.GetJob().GetImgId(player), 0, 2, frame_);
                UserData.DrawDispPlayer(g, cx, cy, -1, 0);
                // A touch entry with TouchOption 2 is registered here as well, so input on this
                // screen is handled the same way as on the first animation screen.
                surface.GameView.AddTouch(2, TouchOption.Create(2));
            }
            else if (type_ == TYPE_TENANT_EQUIPLIST)
            {
                // In the goods list, value1_ selects the goods type: 1 for weapons, 4 for armour,
                // 5 for accessories. The same value decides below how each ary1 element is cast
                // and which fields are read. The title is the same two-page title for all three
                // types.
                if (value1_ == 1)
                {
                    apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, MyFormBase.LT("売り物 <0>/2", (long)(page_ + 1)));
                }
                else if (value1_ == 4)
                {
                    apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, MyFormBase.LT("売り物 <0>/2", (long)(page_ + 1)));
                }
                else if (value1_ == 5)
                {
                    apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, MyFormBase.LT("売り物 <0>/2", (long)(page_ + 1)));
                }
                apdat_.DrawBox(g, 17, 74, 219, 184);
                Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);
                y = 69;
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("名前", 30f, (float)y);
                // The column header changes with the page. Page 0 shows the price, and page 1
                // shows two stat icons whose indexes match the eq_param_ entries read below: 1 and
                // 3 for weapons, 0 and 2 for the other types.
                if (page_ == 0)
                {
                    g.DrawString("価格", 193f, (float)y, 2);
                }
                else if (page_ == 1)
                {
                    if (value1_ == 1)
                    {
                        Draw_icon(g, 134, y - 2, 8, 1);
                        Draw_icon(g, 186, y - 2, 8, 3);
                    }
                    else if (value1_ == 4)
                    {
                        Draw_icon(g, 134, y - 2, 8, 0);
                        Draw_icon(g, 186, y - 2, 8, 2);
                    }
                    else if (value1_ == 5)
                    {
                        Draw_icon(g, 134, y - 2, 8, 0);
                        Draw_icon(g, 186, y - 2, 8, 2);
                    }
                }
                WeaponData weaponData = null;
                ArmourData armourData = null;
                AccessoryData accessoryData = null;
                x = 30;
                y = 98;
                // At most 4 rows are drawn here, spaced 24 pixels apart, which is fewer and taller
                // than in the other lists. The scroll bar call after the loop also passes 4
                // visible rows.
                for (int index = scrollValue_; index < ary1.Size(); index++)
                {
                    int row = index - scrollValue_;
                    if (row >= 4)
                    {
                        break;
                    }
                    // Only the variable that matches value1_ is assigned, and only that one is
                    // read in this row. The other two stay null or keep their earlier values
                    // unused.
                    if (value1_ == 1)
                    {
                        weaponData = (WeaponData)ary1.ElementAt(index);
                    }
                    else if (value1_ == 4)
                    {
                        armourData = (ArmourData)ary1.ElementAt(index);
                    }
                    else if (value1_ == 5)
                    {
                        accessoryData = (AccessoryData)ary1.ElementAt(index);
                    }
                    cx = x;
                    cy = y + row * 24;
                    if (index == select_)
                    {
                        g.SetColor(SC_WINDOW_SELECT);
                    }
                    surface.GameView.AddTouch(g, 11, cx - 9 - 20, cy - 2, 233, 16, 131072 | index);
                    if (value1_ == 1)
                    {
                        // Items flagged new_ get image 148 drawn to the left of their icon.
                        if (weaponData.new_)
                        {
                            g.DrawImage(apdat_.resCom_.img[148], (float)(cx - 20), (float)(cy + 2));
                        }
                        Draw_icon(g, cx, cy - 3, 2, weaponData.icon_);
                    }
                    else if (value1_ == 4)
                    {
                        if (armourData.new_)
                        {
                            g.DrawImage(apdat_.resCom_.img[148], (float)(cx - 20), (float)(cy + 2));
                        }
                        Draw_icon(g, cx, cy - 3, 3, armourData.icon_);
                    }
                    else if (value1_ == 5)
                    {
                        if (accessoryData.new_)
                        {
                            g.DrawImage(apdat_.resCom_.img[148], (float)(cx - 20), (float)(cy + 2));
                        }
                        Draw_icon(g, cx, cy - 3, 4, accessoryData.icon_);
                    }
                    if (index == select_)
                    {
                        apdat_.resCom_.seb[21].Draw(g, (float)(cx - 11), (float)(cy + 8), apdat_.resCom_.img, -1);
                    }
                    g.SetColor(SC_WINDOW_BLACK);
                    if (MyFormBase.Jp())
                    {
                        if (value1_ == 1)
                        {
                            g.DrawString(weaponData.name_, (float)(cx + 20), (float)cy);
                        }
                        else if (value1_ == 4)
                        {
                            g.DrawString(armourData.name_, (float)(cx + 20), (float)cy);
                        }
                        else if (value1_ == 5)
                        {
                            g.DrawString(accessoryData.name_, (float)(cx + 20), (float)cy);
                        }
                    }
                    else
                    {
                        SetFontSize(g, 10);
                        if (value1_ == 1)
                        {
                            g.DrawString(weaponData.name_, (float)(cx + 20), (float)(cy + 1));
                        }
                        else if (value1_ == 4)
                        {
                            g.DrawString(armourData.name_, (float)(cx + 20), (float)(cy + 1));
                        }
                        else if (value1_ == 5)
                        {
                            g.DrawString(accessoryData.name_, (float)(cx + 20), (float)(cy + 1));
                        }
                        ResetFontSize(g);
                    }
                    // Page 0 shows each item's price_. Page 1 shows the two selected eq_param_
                    // values, and each is drawn only when it is positive, so a zero or negative
                    // stat leaves its column empty.
                    if (page_ == 0)
                    {
                        int price = 0;
                        if (value1_ == 1)
                        {
                            price = weaponData.price_;
                        }
                        else if (value1_ == 4)
                        {
                            price = armourData.price_;
                        }
                        else if (value1_ == 5)
                        {
                            price = accessoryData.price_;
                        }
                        apdat_.Draw_money(g, cx + 186, cy + 1, price, 15);
                    }
                    else if (page_ == 1)
                    {
                        int firstParam = 0;
                        int secondParam = 0;
                        if (value1_ == 1)
                        {
                            firstParam = weaponData.eq_param_[1];
                            secondParam = weaponData.eq_param_[3];
                        }
                        else if (value1_ == 4)
                        {
                            firstParam = armourData.eq_param_[0];
                            secondParam = armourData.eq_param_[2];
                        }
                        else if (value1_ == 5)
                        {
                            firstParam = accessoryData.eq_param_[0];
                            secondParam = accessoryData.eq_param_[2];
                        }
                        if (firstParam > 0)
                        {
                            apdat_.Draw_plusValue(g, cx + 130, cy + 1, firstParam, 12);
                        }
                        if (secondParam > 0)
                        {
                            apdat_.Draw_plusValue(g, cx + 176, cy + 1, secondParam, 12);
                        }
                    }
                }
                apdat_.DrawVerticalScroll2(g, 221, 85, 4, 111, scrollValue_, ary1.Size() - 1, 4);
                // The count of goods and the goods name are joined with a tab into a single
                // argument for the two-placeholder template.
                string goodsName = string.Empty;
                if (value1_ == 1)
                {
                    goodsName = MyFormBase.LT("武器");
                }
                else if (value1_ == 4)
                {
                    goodsName = MyFormBase.LT("防具");
                }
                else if (value1_ == 5)
                {
                    goodsName = MyFormBase.LT("ｱｸｾｻﾘｰ");
                }
                Draw_btmMsg(g, MyFormBase.LT("<0>種類の<1>を販売中", ary1.Size() + "\t" + goodsName), 197, false, false);
            }
            else if (type_ == 80)
            {
                // The tenant-selection screen lists the applicants in ary1 as CharacterData. Each
                // row shows a portrait clipped from the applicant's job image, the name, and
                // needMyHomeCost_, in the same 5-row, 19-pixel window as the item list.
                apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "入居者選択");
                apdat_.DrawBox(g, 17, 74, 219, 184);
                y = 69;
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("名前", 30f, (float)y);
                g.DrawString("費用", 192f, (float)y, 2);
                x = 30;
                y = 97;
                for (int index = scrollValue_; index < ary1.Size(); index++)
                {
                    int row = index - scrollValue_;
                    if (row >= 5)
                    {
                        break;
                    }
                    CharacterData applicant = (CharacterData)ary1.ElementAt(index);
                    // The job data is looked up by the applicant's jobId_ so that GetImgId can
                    // give the portrait image for Draw_charaClip.
                    JobData jobData = apdat_.jobData_[applicant.jobId_];
                    cx = x;
                    cy = y + row * 19;
                    if (index == select_)
                    {
                        g.SetColor(SC_WINDOW_SELECT);
                        g.FillRect((float)(cx - 7), (float)(cy - 2), 191f, 16f);
                    }
                    surface.GameView.AddTouch(g, 11, cx - 7, cy - 2, 191, 16, 131072 | index, TouchOption.Create(16).Margin(29, 29, 0, 0));
                    Draw_charaBackRect(g, cx - 1, cy - 2, 16, 16);
                    Draw_charaClip(g, cx - 1, cy - 1, jobData.GetImgId(applicant), 1, 15, 14);
                    if (index == select_)
                    {
                        apdat_.resCom_.seb[21].Draw(g, (float)(cx - 9), (float)(cy + 8), apdat_.resCom_.img, -1);
                    }
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(applicant.GetName(), (float)(cx + 18), (float)cy);
                    // The cost is drawn with style 15 when ChPayMoney accepts the amount, and with
                    // style 19 otherwise. Players can therefore tell the rows apart by colour.
                    if (apdat_.ChPayMoney(applicant.needMyHomeCost_))
                    {
                        apdat_.Draw_money(g, cx + 182, cy + 1, applicant.needMyHomeCost_, 15);
                    }
                    else
                    {
                        apdat_.Draw_money(g, cx + 182, cy + 1, applicant.needMyHomeCost_, 19);
                    }
                }
                // The scroll bar uses the same visible count of 5 as the loop, so its position
                // agrees with the drawn rows.
                apdat_.DrawVerticalScroll2(g, 221, 85, 4, 111, scrollValue_, ary1.Size() - 1, 5);
                y = 200;
                g.SetColor(SC_WINDOW_BLACK);
                Draw_btmMsg(g, "入居希望者を選択してください", 197, false, false);
            }
            else
            {
                // Screen types not handled in this method fall through to the shop and event
                // drawing.
                _drawShopAndEvents(g);
            }
        }
    }
}
