/*
 * Draws the character sub-form; type_ selects one of three layouts. The layouts are a four-page
 * character info window, a scrolling job-change list and a single-job comparison, and any other
 * type_ goes to _drawPresentAndEquip. The layouts read state kept by the rest of the partial
 * class: charaData_ for the character, ary1 for the job list, page_, select_ and scrollValue_ for
 * paging and the cursor, and frame_ for animation. While drawing, some rows also register touch
 * regions through surface.GameView.AddTouch, so this drawing pass also defines where taps land.
 * Jp() and En() checks move text by a few pixels and change font sizes so that non-Japanese text
 * fits the same boxes.
 */
using game;
using data;
using bririlin.unity;
using bririlin.unity.ui;
using bririlin.unity.util;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Draws in painter's order: each branch draws the window and box first, then content, then
        /// footer text, so anything drawn later covers earlier pixels at the same place.
        /// </summary>
        private void _drawChara(Graphics g)
        {
            // These are scratch coordinates shared by every section and reassigned before each
            // use; rx and ty hold the per-cell position inside loops.
            int x = 0, y = 0, rx = 0, ty = 0;

            // This is the font current when drawing starts. It is used only to measure text
            // widths: the English job name and the "not enough points" footer. Widths drawn after
            // a SetFontSize call may differ from these measurements.
            Font font = g.GetFont(null);

            // The character info window has four pages, selected by page_ from 0 to 3. The header,
            // portrait, experience bar and character sprite are drawn on every page, then
            // page-specific content, then a page-specific footer.
            if (type_ == TYPE_CHARA_INFO)
            {
                // The window frame and inner box come first so the text and images that follow sit
                // on top of them.
                apdat_.DrawWindow(g, 220, DEF_WSIZE_H4,
                    0, "冒険者情報");
                apdat_.DrawBox(g, 17, 52,
                    219, 190);

                CharacterData tdat = charaData_;
                // jobId_ is used directly as an index into jobData_, so it must be in range for
                // the job table.
                JobData jobDat = apdat_.jobData_[tdat.jobId_];
                // wdat is dereferenced without a null check on pages 0 and 2, so this window
                // relies on the character always having a weapon. The armour entries and the
                // accessory are each null-checked before use.
                WeaponData wdat = tdat.GetWeapon();
                // The armour array is read at indexes 0 and 1 only, for equipment slots 1 and 2.
                ArmourData[] adat = tdat.GetArmour();
                AccessoryData accDat = tdat.GetAccessory();

                // townChara may be null. It is passed as-is to Draw_charaInfoChara and checked
                // before the down-state test and the HP test in the footer.
                Character2 townChara = udat_.GetCharaInTownFromCharaInfoWindow(tdat);

                // 表示左側
                    // 個人情報表示
                        // 名前、職業を表示する
                x = 124;
                // The name goes at the top of the right-hand block. The two filled bands below it
                // (y 84–108 and 109–121) form the backgrounds of the job/level row and the
                // experience row.
                y = 71;

                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(tdat.GetName(), x, y, Graphics.LEFT);
                g.SetColor(Graphics.GetColorOfRGB(215, 249, 214));
                g.FillRect(119, 84, 91, 25);
                g.SetColor(Graphics.GetColorOfRGB(172, 235, 169));
                g.FillRect(119, 109, 91, 13);

                x = 123;
                y = 87;

                g.SetColor(SC_WINDOW_BLACK);
                if (Jp())
                {
                    g.DrawString(jobDat.name_, x, y);
                }
                else
                {
                    // Non-Japanese job names are shrunk to fit 53 px. The name is first measured
                    // with the current font. If it is 53 px or wider, it is re-measured at size 8
                    // and drawn 2 px lower; if still too wide, size 7 is used with the same
                    // offset. Example: widths of 60 and then 50 give size 8 at y+2, while widths
                    // of 60 and then 55 give size 7 at y+2.
                    int ty1 = 1;

                    int fontSize = 9;
                    int w1 = font.StringWidth(jobDat.name_);
                    int maxWidth = 53;

                    if (w1 >= maxWidth)
                    {
                        fontSize = 8;
                        ty1 = 2;
                        w1 = new Font(fontSize).StringWidth(jobDat.name_);
                        if (w1 >= maxWidth)
                        {
                            fontSize = 7;
                        }
                    }

                    // Every SetFontSize here is matched by a ResetFontSize, so text drawn
                    // afterwards goes back to the default size.
                    this.SetFontSize(g, fontSize);
                    g.DrawString(jobDat.name_, x, y + ty1);
                    this.ResetFontSize(g);
                }

                // Level 10 is handled specially throughout this window: a dedicated image replaces
                // the digits, the experience bar is forced full, and the remaining-exp number is
                // skipped.
                int lv = tdat.GetLv();
                if (Jp())
                {
                    g.DrawImage(apdat_.resCom_.img[38], x + 49, y + 1);
                    if (lv == 10)
                    {
                        g.DrawImage(apdat_.resCom_.img[129], x + 68, y + 3);
                    }
                    else
                    {
                        apdat_.DrawNumImage(g, 12, tdat.GetLv(), x + 83, y + 1, 0, 4);
                    }
                }
                else
                {
                    // The English layout uses the same images as the Japanese one, shifted right
                    // by 5, 4 and 2 px to leave room for the wider job name text.
                    g.DrawImage(apdat_.resCom_.img[38], x + 49 + 5, y + 1);
                    if (lv == 10)
                    {
                        g.DrawImage(apdat_.resCom_.img[129], x + 68 + 4, y + 3);
                    }
                    else
                    {
                        apdat_.DrawNumImage(g, 12, tdat.GetLv(), x + 83 + 2, y + 1, 0, 4);
                    }
                }

                // The experience bar is drawn twice from image 87. The first draw is the
                // full-width background (81 px). The second starts one pixel in and uses expIndex,
                // from 0 to 79, where the first draw has its width, so the filled part grows with
                // experience.
                x = 122;
                y = 88;
                    // Exp バー表示
                g.DrawImage(apdat_.resCom_.img[87], x + 1, y + 14, 1, 0, 81, 5);

                int min = 0;
                // max is the experience needed for the next level at the current level and job;
                // min is fixed at 0.
                int max = data.CharacterData.GetNextLvUpExp(tdat.GetLv(), tdat.GetJob());

                // RateConvert maps exp_ from the 0..max range onto 0..79. Example: with max 100
                // and exp_ 50, the result is about half of 79.
                int expIndex = GameUtil.RateConvert(tdat.exp_, min, max, 0, 79, true);

                // At level 10 the bar is always shown full, whatever exp_ and max hold.
                if (lv == 10)
                {
                    expIndex = 79;
                }

                g.DrawImage(apdat_.resCom_.img[87], x + 1 + 1, y + 14 + 1, 2, 5, expIndex, 3);

                // Fixed images follow: a sprite-bank element next to the experience row, then an
                // image 1 px further right and down in the non-Japanese layout.
                x = 130;
                y = 112;
                apdat_.DrawSeb(g, x, y, apdat_.resCom_.seb[60], apdat_.resCom_.img[50], 0);
                x = 148;
                y = 112;

                if (Jp())
                {
                    g.DrawImage(apdat_.resCom_.img[88], x, y);
                }
                else
                {
                    g.DrawImage(apdat_.resCom_.img[88], x + 1, y + 1);
                }

                // The remaining experience, max minus exp_, is drawn only below level 10. Example:
                // with max 120 and exp_ 45, the number 75 is drawn.
                if (lv != 10)
                {
                    x = 201;
                    y = 110;

                    apdat_.DrawNumImage(g, 15, (max - tdat.exp_), x, y, 0, 4);
                }

                    // Tenant表示
                x = 25;
                // A 90×57 slice of image 39 fills the tenant area, and a grey 89×56 outline is
                // drawn around it.
                y = 69;
                g.DrawImage(apdat_.resCom_.img[39], x, y, 0, 5, 90, 57);
                g.SetColor(Graphics.GetColorOfRGB(148, 148, 148));
                g.DrawRect(x, y, 89, 56);

                // Image 94 is overlaid only when myHouse_[2] equals 1; any other value leaves the
                // plain background.
                if (tdat.myHouse_[2] == 1)
                {
                    x = 27;
                    y = 82;
                    g.DrawImage(apdat_.resCom_.img[94], x, y);
                }

                // メダル表示
                x = 83;
                y = 70;
                // The character's medal count is drawn in the top-right corner of the tenant area.
                apdat_.Draw_medal(g, x, y, tdat.medalNum_);

                  // キャラクター表示
                x = 75;
                // The character sprite is anchored at 75,121, which sits below the tenant area.
                y = 121;

                // When the town character exists and its seb_ is 7, a fixed pose is set with
                // SetDispPlayerData and drawn. A speech balloon is added 42 px above the sprite.
                // Otherwise Draw_charaInfoChara draws the character; it receives townChara even
                // when that is null.
                if ((townChara!=null)&&(townChara.seb_ == 7))
                {
                    game.UserData.SetDispPlayerData(7, jobDat.GetImgId(tdat), 0, 1, 0);
                    game.UserData.DrawDispPlayer(g, x, y);

                    apdat_.Draw_fukidashi(g, "ﾀﾞｳﾝ中", x, y
                        - 42);
                }
                else
                {
                 udat_.Draw_charaInfoChara(g, townChara, tdat, frame_);
                }


                //// 右側
                if (page_ == 0)
                {
                    // ニコニコ、やる気
                    g.SetColor(Graphics.GetColorOfRGB(193, 238, 247));
                    // Page 0 shows two values in a light-blue panel: niconicoValue_ labelled "満足"
                    // and putUp_ labelled "がんばり". Both numbers are drawn 78 px right of their
                    // label.
                    g.FillRect(25, 153, 89, 36);

                    x = 30;
                    y = 157;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("満足", x, y);
                    if (Jp())
                    {
                    // Only the x offset of this sprite changes between languages: +38 in Japanese
                    // and +30 otherwise.
                    apdat_.DrawSeb(g, x + 24 + 14, y + 12,
                            apdat_.resCom_.seb[84],
                            apdat_.resCom_.img[115],
                        0);
                    }
                    else
                    {
                        apdat_.DrawSeb(g, x + 24 + 6, y + 12,
       apdat_.resCom_.seb[84],
       apdat_.resCom_.img[115],
   0);
                    }
                    apdat_.DrawNumImage(g, 12, tdat.niconicoValue_, x + 78, y + 1, 0, 4);
                    x = 30;
                    y = 175;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("がんばり", x, y);
                    apdat_.DrawNumImage(g, 12, tdat.putUp_, x + 78, y + 1, 0, 4);


                    // 装備
                    x = 32;
                    // Four equipment icons are drawn 18 px apart. Slot 0 is the weapon, slots 1
                    // and 2 read armour entries 0 and 1, and slot 3 is the accessory. Empty armour
                    // or accessory slots show icon 7 of group 5 instead.
                    y = 129;
                    for (int i2 = 0; i2 < 4; i2++)
                    {
                        rx = x + 18 * i2;
                        ty = y;

                        if (i2 == 0)
                        {
                            Draw_icon(g, rx, ty, 2, wdat.icon_);
                        }
                        else if (i2 == 1 || i2 == 2)
                        {
                            // i2 - 1 maps slots 1 and 2 onto armour indexes 0 and 1.
                            ArmourData adat2 = adat[i2 - 1];
                            if (adat2 == null)
                            {
                                Draw_icon(g, rx, ty, 5, 7);
                            }
                            else
                            {
                                Draw_icon(g, rx, ty, 3, adat2.icon_);
                            }
                        }
                        else
                        {
                            if (accDat == null)
                            {
                                Draw_icon(g, rx, ty, 5, 7);
                            }
                            else
                            {
                                Draw_icon(g, rx, ty, 4, accDat.icon_);
                            }
                        }
                    }

                    // 能力値
                    x = 123;
                    y = 125;
                    // One row is drawn per EP_NAME entry, 18 px apart, so equipParam_ must have at
                    // least EP_NAME.Length entries.
                    for (int i2 = 0; i2 < data.CharacterData.EP_NAME.Length; i2++)
                    {
                        ty = y + i2 * 18;
                        g.SetColor(Graphics.GetColorOfRGB(173, 209, 221));
                        // Each row has two outlines: a 47 px wide cell for the icon and a 40 px
                        // wide cell for the number.
                        g.DrawRect(x - 4, ty - 2, 47, 18);
                        g.DrawRect(x + 43, ty - 2, 40, 18);

                        Draw_icon(g, x + 5, ty, 8, i2);

                        apdat_.DrawNumImage(g, 15, tdat.equipParam_[i2], x + 80, ty + 3, 0, 4);
                    }
                }
                else if (page_ == 1)
                {

                    // Page 1 lays out BP_NAME entries in columns of three rows. i2 / 3 picks the
                    // column (92 px wide) and i2 % 3 picks the row (19 px tall). Example: i2 = 4
                    // gives column 1 and row 1, which is rx 121 and ty 153.
                    x = 29;
                    y = 134;
                    for (int i2 = 0; i2 < data.CharacterData.BP_NAME.Length; i2++)
                    {
                        rx = x + i2 / 3 * 92;
                        ty = y + i2 % 3 * 19;

                        g.SetColor(Graphics.GetColorOfRGB(208, 242, 249));
                        g.FillRect(rx - 4, ty - 2, 93, 20);
                        g.SetColor(Graphics.GetColorOfRGB(149, 206, 217));
                        g.DrawRect(rx - 4, ty - 2, 92, 19);

                        Draw_icon(g, rx, ty, 7, i2);

                        g.SetColor(SC_WINDOW_BLUE);
                        g.DrawString(data.CharacterData.BP_NAME[i2], (rx + 18), ty + 2);

                        // baseParam_ is indexed the same way as BP_NAME, so it needs at least as
                        // many entries.
                        apdat_.DrawNumImage(g, 15, tdat.baseParam_[i2],
                          rx + 83, ty + 3, 0, 4);
                    }
                }
                else if (page_ == 2)
                {
                    // Page 2 lists four equipment slots, 17 px apart. range is the x offset of the
                    // icon, textX of the slot label and nameX of the item name, all measured from
                    // the row's left edge.
                    x = 25;
                    y = 128;
                    int range = 54;
                    int interval = 17;
                    int textX = 12;
                    int nameX = 87;
                    for (int i2 = 0; i2 < 4; i2++)
                    {
                        rx = x;
                        ty = y + interval * i2;

                        g.SetColor(Graphics.GetColorOfRGB(208, 242, 249));
                        // Rows are filled 18 px tall but spaced only 17 px apart, so each row's
                        // bottom pixel is covered by the next row's fill.
                        g.FillRect(rx, ty, 185, 20 - 2);
                        g.SetColor(Graphics.GetColorOfRGB(149, 206, 217));
                        g.DrawRect(rx, ty, 184, 20 - 3);

                        // Each row registers a touch area that starts 20 px left of the row, is
                        // 225 px wide and 18 px tall. Its code ORs the slot index into 131072 (bit
                        // 17), so the index can be read back from the low bits.
                        surface.GameView.AddTouch(g, 10, rx - 20, ty, 245 - 20, 20 - 2,
                            131072 | i2);

                        g.SetColor(SC_WINDOW_BLUE);
                        if (Jp())
                        {
                            g.DrawString(data.CharacterData.EQUIP_NAME[i2], rx + textX, ty + 3);
                        }
                        else
                        {
// The non-Japanese slot labels use size 10 and move 8 px left and 1 px down; the font size is
// reset right after.
this.SetFontSize(g,10);
                            g.DrawString(data.CharacterData.EQUIP_NAME[i2], rx + textX - 8, ty + 3 + 1);
this.ResetFontSize(g);
                        }
                        // The slot-to-data mapping matches page 0: weapon, armour 0, armour 1,
                        // accessory. An empty slot shows icon 7 of group 5 and the "装備なし" text.
                        if (i2 == 0)
                        {
                            Draw_icon(g, rx + range, ty, 2, wdat.icon_);
                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString(wdat.name_, rx + nameX, ty + 3);
                        }
                        else if (i2 == 1 || i2 == 2)
                        {
                            ArmourData adat2 = adat[i2 - 1];
                            if (adat2 == null)
                            {
                                Draw_icon(g, rx + range, ty, 5, 7);
                                g.SetColor(SC_WINDOW_BLACK);
                                g.DrawString("装備なし", rx + nameX, ty + 3);
                            }
                            else
                            {
                                Draw_icon(g, rx + range, ty, 3, adat2.icon_);
                                g.SetColor(SC_WINDOW_BLACK);
                                g.DrawString(adat2.name_, rx + nameX, ty + 3);
                            }
                        }
                        else
                        {
                            if (accDat == null)
                            {
                                Draw_icon(g, rx + range, ty, 5, 7);
                                g.SetColor(SC_WINDOW_BLACK);
                                g.DrawString("装備なし", rx + nameX, ty + 3);
                            }
                            else
                            {
                                Draw_icon(g, rx + range, ty, 4, accDat.icon_);
                                g.SetColor(SC_WINDOW_BLACK);
                                g.DrawString(accDat.name_, rx + nameX, ty + 3);
                            }
                        }
                    }
                }
                else if (page_ == 3)
                {
                    // Page 3 draws a centred heading, then a grid of magic cells with two rows per
                    // column.
                    y = 134;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("習得魔法", 120, y, Graphics.CENTER);

                    x = 29;
                    y = 153;
                    for (int i2 = 0; i2 < data.CharacterData.MAGIC_NAME.Length; i2++)
                    {
                        // i2 / 2 picks the column (92 px) and i2 % 2 picks the row (19 px).
                        // Example: i2 = 3 gives column 1 and row 1, which is rx 121 and ty 172.
                        rx = x + i2 / 2 * 92;
                        ty = y + i2 % 2 * 19;

                        g.SetColor(Graphics.GetColorOfRGB(208, 242, 249));
                        g.FillRect(rx - 4, ty - 2, 93, 20);
                        g.SetColor(Graphics.GetColorOfRGB(149, 206, 217));
                        g.DrawRect(rx - 4, ty - 2, 92, 19);

                        // The cell background is drawn before this check, so a magic that has not
                        // been learned still leaves an empty framed cell; only its icon and name
                        // are skipped.
                        if (tdat.magic_[i2] == false)
                        {
                            continue;
                        }

                        // 特別措置
                        int index = i2;
                        // Magic slot 3 draws icon 4 of group 14; every other slot uses its own
                        // index as the icon number.
                        if (i2 == 3)
                        {
                            index = 4;
                        }

                        Draw_icon(g, rx, ty, 14, index);

                        g.SetColor(SC_WINDOW_BLUE);
                        if (Jp())
                        {
                            g.DrawString(data.CharacterData.MAGIC_NAME[i2], (rx + 18), ty + 2);
                        }
                        else
                        {
                            this.SetFontSize(g, 9);
                            g.DrawString(data.CharacterData.MAGIC_NAME[i2], (rx + 18), ty + 3);
                            this.ResetFontSize(g);
                        }
                    }


                }

                    // フッタのメッセージを表示する
                int mvp1 = 0;
                // mvp1 and mvp2 are used only by the page 2 footer, which resets them before use.
                int mvp2 = 0;

                if (page_ == 0)
                {
                    // Page 0's footer has two texts. The recovery-item text appears only when a
                    // town character exists and the user holds a recovery item; otherwise the
                    // plain present text is shown.
                    if (townChara != null&&(udat_.IsHaveRecoverItem()))
                    {
                        // HP must be below half of the maximum, using integer division, or the
                        // character must be down (seb_ 7). Example: with HpMax 25 the threshold is
                        // 12, so 11 HP qualifies and 12 does not.
                        if ((townChara.GetHp() < (townChara.GetHpMax() / 2)) ||
                            (townChara.seb_ == 7))
                        {
                            Draw_btmMsg(g, "回復ｱｲﾃﾑをﾌﾟﾚｾﾞﾝﾄ", 202, true, true);
                          
                        }else{
                           Draw_btmMsg(g, "プレゼント", 202, true, true);

                        }
                    }
                    else
                    {
                        Draw_btmMsg(g, "プレゼント", 202, true, true);
                    }
                }
                else if (page_ == 1)
                {
                    Draw_btmMsg(g, "転職する", 202, true, true);
                }
                else if (page_ == 3)
                {
                    // The learned magics are counted and the count is used as an index into
                    // MAGIC_NUM_EXPLAIN2. That array therefore needs an entry for every count from
                    // 0 to magic_.Length.
                    int magicCount = 0;
                    for (int i2 = 0; i2 < tdat.magic_.Length; i2++)
                    {
                        if (tdat.magic_[i2])
                        {
                            magicCount++;
                        }
                    }
                    // A count of zero uses the footer-bar routine; any other count draws plain
                    // black text centred at x 120.
                    if (magicCount == 0)
                    {
                        Draw_btmMsg(g, data.CharacterData.MAGIC_NUM_EXPLAIN2[0],
                            202, false, false);
                    }
                    else
                    {
                        ty = 202;
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(data.CharacterData.MAGIC_NUM_EXPLAIN2[magicCount], 120, ty + 2,
                            Graphics.CENTER);
                    }
                }
                else if(page_==2)
                {
                    // 選択中の装備品
                    rx = 24;
                    // The selection cursor sits 10 px below the top of the selected page 2 row
                    // (128 + 17 × select_), and 3 px further left in English.
                    if (this.En()) { rx -= 3; }
                    ty = 138 + 17 * select_;

                    apdat_.resCom_.seb[21].Draw(g, rx, ty,
                        apdat_.resCom_.img);

                    ty = 202;
                    int x1 = 31;
                    int x2 = 132;
                    mvp1 = 0;
                    mvp2 = 0;

                    // For the selected slot, two equipment bonuses are shown with icons at x1 and
                    // x2. The weapon uses eq_param_ entries 1 and 3; armour and accessories use
                    // entries 0 and 2.
                    if (select_ == 0)
                    {
                        Draw_icon(g, x1, ty, 8, 1);
                        Draw_icon(g, x2, ty, 8, 3);
                        WeaponData weap = tdat.GetWeapon();
                        mvp1 = weap.eq_param_[1];
                        mvp2 = weap.eq_param_[3];
                    }
                    else if (select_ == 1 || select_ == 2)
                    {
                        ArmourData[] armours = tdat.GetArmour();
                        ArmourData armour = null;
                        if (select_ == 1) { armour = armours[0]; }
                        else { armour = armours[1]; }

                        if (armour != null)
                        {
                            Draw_icon(g, x1, ty, 8, 0);
                            Draw_icon(g, x2, ty, 8, 2);
                            mvp1 = armour.eq_param_[0];
                            mvp2 = armour.eq_param_[2];
                        }
                        else
                        {
                            // -1 in both values marks an empty slot, which switches the footer to
                            // the touch-to-present text instead of showing bonuses.
                            mvp1 = -1;
                            mvp2 = -1;
                        }
                    }
                    else if (select_ == 3)
                    {
                        AccessoryData acc = tdat.GetAccessory();
                        if (acc != null)
                        {
                            Draw_icon(g, x1, ty, 8, 0);
                            Draw_icon(g, x2, ty, 8, 2);
                            mvp1 = acc.eq_param_[0];
                            mvp2 = acc.eq_param_[2];
                        }
                        else
                        {
                            mvp1 = -1;
                            mvp2 = -1;
                        }
                    }
                    // A select_ outside 0–3 leaves both values at 0, which draws neither the
                    // message nor any numbers. Zero bonuses on a filled slot draw their icons
                    // without a number, because only positive values are printed.
                    if (mvp1 == -1 && mvp2 == -1)
                    {
                        Draw_btmMsg(g, "タッチでプレゼントできます", 202,
                            false, false);
                    }
                    else
                    {
                        if (mvp1 > 0)
                        {
                            apdat_.Draw_plusValue(g, x1 + 77, ty + 3, mvp1, 12);
                        }
                        if (mvp2 > 0)
                        {
                            apdat_.Draw_plusValue(g, x2 + 77, ty + 3, mvp2, 12);
                        }
                    }
                }
                
                
                // The vertical scroll indicator reflects page_ against the last page, 3.
                apdat_.DrawVerticalScroll2(g, 221, 69, 4, 127,
                        page_, 3, 1);
            }
            else if (type_ == TYPE_CHARA_JOBCHANGE_LIST)
            {
                // The job-change list is shown in two pages: page 0 has level and cost columns,
                // page 1 has holder count and salary columns. The title passes page_ + 1 for the
                // <0> marker.
                apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0,
                    LT("職業一覧 <0>/2", (page_ + 1)));
                apdat_.DrawBox(g, 17, 74,
                    219, 184);

                    // The header row at y1 (69) shows the character's current job icon and name,
                    // followed by the column headings for the current page.
                    CharacterData chara = charaData_;

                    int y1 = 69;

                    // 現在の職業
                    g.SetColor(SC_WINDOW_BLACK);
                    x = 30;
                    y = y1;

                    Draw_charaBackRect(g, x - 1, y - 2, 16, 16);
                    Draw_charaClip2(g, x - 1, y - 1 + 1, chara.GetJob().GetImgId(chara), 1, 15, 14);

                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(chara.GetJob().name_, x + 20, y);

                    if (page_ == 0)
                    {
                        g.DrawImage(apdat_.resCom_.img[38],
                            137, y1 + 1);

                        g.SetColor(SC_WINDOW_BLACK);
                        // For language code "th" the cost heading is drawn through the DrawString
                        // overload that takes an extra LF(...) argument; every other language uses
                        // the plain overload.
                        if (bririlin.unity.util.Language.GetLanguageCode() == "th")
                        {
                            g.DrawString(LF("9,,+2"), "費用", 167, y1);
                        }
                        else
                        {
                            g.DrawString("費用", 167, y1);
                        }

                        x = 195;
                        apdat_.DrawSeb(g, x, y1 - 2,
                            apdat_.resCom_.seb[44],
                            apdat_.resCom_.img[31], 4);
                    }

                    else if (page_ == 1)
                    {
                        g.SetColor(SC_WINDOW_BLACK);
                        if (Jp())
                        {
                            g.DrawString("人数", 153, y1, Graphics.RIGHT);
                            x = 213;
                            g.DrawString("給料/月", x, y1, Graphics.RIGHT);
                        }
                        else
                        {
// Both page 1 headings are right-aligned. In non-Japanese layouts they get smaller fonts, and the
// salary heading moves to x 217. Each size change is reset immediately.
this.SetFontSize(g, 10);
                            g.DrawString("人数", 153, y1+1, Graphics.RIGHT);
this.ResetFontSize(g);
this.SetFontSize(g, 9);
                            x = 217;
                            g.DrawString("給料/月", x, y1 + 2, Graphics.RIGHT);
this.ResetFontSize(g);
                        }
                    }

                    Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);

                // 職業たち
                    int x2 = 30;
                    int y2 = 97;
                // Rows start at scrollValue_, and the loop stops after five visible rows or at the
                // end of ary1. Each row is 19 px below the previous one, starting at y 97.
                for (int i = scrollValue_; i < ary1.Size(); i++)
                {
                    int index = i - scrollValue_;
                    // index is the on-screen row (0–4), while i stays the index into ary1, so
                    // select_ and the touch code refer to the list position, not the screen row.
                    if (index >= 5) { break; }

                    // Every element of ary1 is cast to JobData, so the list must contain only
                    // jobs.
                    JobData job = (data.JobData)ary1.ElementAt(i);

                    x = x2;
                    y = y2 + index * 19;

                    if (i == select_)
                    {
                        g.SetColor(SC_WINDOW_SELECT);
                        g.FillRect(x - 7, y - 2, 191, 16);
                    }

                    // The touch area extends 20 px past both ends of the highlight, and the code
                    // carries the list index i OR'd into 131072.
                    surface.GameView.AddTouch(g, 11, x - 7-20, y - 2, 191+40, 18,
                        131072 | i);

                    // Jobs flagged new_ get image 147 drawn 20 px left of the row.
                    if(job.new_){
                        g.DrawImage(apdat_.resCom_.img[147],x-20,y+2);
                    }

                    if (i == select_)
                    {
                        apdat_.resCom_.seb[21].Draw(g, x - 9, y + 8,
                            apdat_.resCom_.img);
                    }

                    Draw_charaBackRect(g, x - 1, y - 2, 16, 16);

                    Draw_charaClip2(g, x - 1, y - 1 + 1, job.GetImgId(chara), 1, 15, 14);

                    g.SetColor(SC_WINDOW_BLACK);
                    if (Jp())
                    {
                        g.DrawString(job.name_, (x + 18), y);
                    }
                    else
                    {
this.SetFontSize(g,11);
                        g.DrawString(job.name_, (x + 18), y);
this.ResetFontSize(g);
                    }

                    if (page_ == 0)
                    {
                        // lv_ is indexed by job id, so each listed job shows this character's
                        // level in that job. Level 10 is again drawn with image 129 instead of
                        // digits.
                        if (chara.lv_[job.id_] == 10)
                        {
                            g.DrawImage(apdat_.resCom_.img[129], x + 120 - 15 + 3, y + 2);
                        }
                        else
                        {
                            apdat_.DrawNumImage(g, 11, chara.lv_[job.id_],
                                x + 120 + 3, y, 0, 4);
                        }

                        // Number style 20 is used when ChPayTownPoint accepts the cost, and style
                        // 19 when it does not.
                        if (udat_.ChPayTownPoint(job.jobChangeCost_))
                        {
                            apdat_.DrawNumImage(g, 20, job.jobChangeCost_,
                                x + 182, y + 1, 0, 4);
                        }
                        else
                        {
                            apdat_.DrawNumImage(g, 19, job.jobChangeCost_,
                                x + 182, y + 1, 0, 4);
                        }
                    }
                    else if (page_ == 1)
                    {

                        // The holder count covers every characterData_ entry whose state_ is
                        // non-zero and whose current job matches. This includes the character
                        // being viewed when the row is its own job.
                        int holderCount = 0;
                        for (int i2 = 0; i2 < apdat_.characterData_.Length; i2++)
                        {
                            CharacterData c2 = apdat_.characterData_[i2];
                            if (c2.state_ == 0)
                            {
                                continue;
                            }
                            if (c2.GetJob().id_ == job.id_)
                            {
                                holderCount++;
                            }
                        }
                        apdat_.Draw_count4(g, x + 123, y + 1, holderCount, 12);

                        // The salary scales linearly with the character's level in that job, from
                        // salary_[0] at level 1 to salary_[1] at level 10. Example: with a range
                        // of 100–1000, level 1 shows 100 and level 10 shows 1000.
                        int value = GameUtil.RateConvert(chara.lv_[job.id_], 1,
                            10, job.salary_[0], job.salary_[1], true);

                        apdat_.Draw_money(g, x + 182, y + 1, value, 15);
                    }

                }
                // The scroll bar receives scrollValue_, the last list index and the visible row
                // count of 5.
                apdat_.DrawVerticalScroll2(g, 221, 85,
                    4, DEF_WSIZE_W2,
                    scrollValue_, ary1.Size() - 1, 5);

                // フッタバーにメッセージを表示する
                y = 199;
                // The footer describes the job under the cursor, so select_ must be a valid index
                // into ary1 even when that row is scrolled out of view.
                data.JobData selectedJob = (data.JobData)ary1.ElementAt(select_);
                if (Jp())
                {
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString("職業ﾎﾞｰﾅｽ", 24, y);

                    // Bonus types 0 and 1 show a fixed icon and text. Any other type shows the
                    // job's own jobBonusExplain_ text in place of the icon.
                    if (selectedJob.jobBonusType_ == 0 ||
                        selectedJob.jobBonusType_ == 1)
                    {
                        if (selectedJob.jobBonusType_ == 0)
                        {
                            Draw_icon(g, 87, y - 2, 9, 3);

                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString("販売店の価格UP", 105, y, Graphics.LEFT);
                        }
                        else if (selectedJob.jobBonusType_ == 1)
                        {
                            Draw_icon(g, 87, y - 2, 9, 2);

                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString("飲食店の価格UP", 105, y, Graphics.LEFT);
                        }
                    }
                    else
                    {
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(selectedJob.jobBonusExplain_,
                            87, y, Graphics.LEFT);
                    }
                    
                }
                else
                {
                    // The non-Japanese footer repeats the same logic at size 10, shifting x by -3
                    // and y by +1. The icons shift only in x.
                    this.SetFontSize(g, 10);
                    int spx = -3;
                    int spy = 1;
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString("職業ﾎﾞｰﾅｽ", 24, y+spy);

                    if (selectedJob.jobBonusType_ == 0 ||
                        selectedJob.jobBonusType_ == 1)
                    {
                        if (selectedJob.jobBonusType_ == 0)
                        {
                            Draw_icon(g, 87 + spx, y - 2, 9, 3);

                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString("販売店の価格UP", 105 + spx, y + spy, Graphics.LEFT);
                        }
                        else if (selectedJob.jobBonusType_ == 1)
                        {
                            Draw_icon(g, 87 + spx, y - 2, 9, 2);

                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString("飲食店の価格UP", 105 + spx, y + spy, Graphics.LEFT);
                        }
                    }
                    else
                    {
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(selectedJob.jobBonusExplain_,
                            87 + spx, y + spy, Graphics.LEFT);
                    }

                    this.ResetFontSize(g);
                }

            }
            else if (type_ == TYPE_CHARA_JOBCHANGE_INFO)
            {
                // The job-change detail shows one job per page: page_ indexes ary1 directly. The
                // title passes page_ + 1 and ary1.Size() joined by a tab for the <0> and <1>
                // markers.
                apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0,
                    LT("職業一覧 <0>/<1>", (page_ + 1) + "\t" + ary1.Size()));
                apdat_.DrawBox(g, 17, 74,
                    219, 184);

                // Arrows are drawn in the title bar after the window, so they are drawn on top of
                // it.
                Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);

                data.CharacterData chara = charaData_;
                data.JobData charaJob = chara.GetJob();
                data.JobData job = (data.JobData)ary1.ElementAt(page_);

                // 現在の職業と転職先
                x = 39;
                y = 69;
                // The current job is shown on the left at x 39 and the target job on the right at
                // x 140. Each has a backing rectangle, a clipped icon, and a name that is 9 pt and
                // 1 px lower outside Japanese.
                Draw_charaBackRect(g, x - 1, y - 2, 16, 16);
                Draw_charaClip(g, x - 1, y - 1, charaJob.GetImgId(chara), 1, 15, 14);

                g.SetColor(SC_WINDOW_BLACK);
                if (Jp())
                {
                    g.DrawString(charaJob.name_, x + 20, y + 1, Graphics.LEFT);
                }
                else
                {
                    this.SetFontSize(g, 9);
                    g.DrawString(charaJob.name_, x + 20, y + 1 + 1, Graphics.LEFT);
                    this.ResetFontSize(g);
                }

                x = 140;
                y = 69;
                Draw_charaBackRect(g, x - 1, y - 2, 16, 16);
                Draw_charaClip(g, x - 1, y - 1, job.GetImgId(chara), 1, 15, 14);

                g.SetColor(SC_WINDOW_BLACK);
                if (Jp())
                {
                    g.DrawString(job.name_, x + 20, y + 1, Graphics.LEFT);
                }
                else
                {
                    this.SetFontSize(g, 9);
                    g.DrawString(job.name_, x + 20, y + 1 + 1, Graphics.LEFT);
                    this.ResetFontSize(g);
                }

                int y1 = 115;

                x = 67;
                y = y1;

                // Each DrawDispPlayer call is preceded by a SetDispPlayerData call that chooses
                // the job image and animation frame. The two sprites are drawn at x 67 and x 168.
                game.UserData.SetDispPlayerData(0, charaJob.GetImgId(chara), 0, 1, frame_);
                game.UserData.DrawDispPlayer(g, x, y1, -1, 0);

                // The level label and number are drawn 16 px left of each sprite's anchor.
                x += -16;

                g.DrawImage(apdat_.resCom_.img[38], x, y + 1);

                if (chara.GetLv() == 10)
                {
                    g.DrawImage(apdat_.resCom_.img[129], x + 34 - 15, y + 1 + 2);
                }
                else
                {
                    apdat_.DrawNumImage(g, 12, chara.GetLv(), x + 34, y + 1, 0, 4);
                }

                x = 168;
                y = y1;
                game.UserData.SetDispPlayerData(0, job.GetImgId(chara), 0, 1, frame_);
                game.UserData.DrawDispPlayer(g, x, y1, -1, 0);

                x += -16;

                g.DrawImage(apdat_.resCom_.img[38], x, y + 1);

                // The right-hand level is the character's level in the target job, read from lv_
                // by job id, not the current level.
                if (chara.lv_[job.id_] == 10)
                {
                    g.DrawImage(apdat_.resCom_.img[129], x + 34 - 15, y + 1 + 2);
                }
                else
                {
                    apdat_.DrawNumImage(g, 12, chara.lv_[job.id_], x + 34, y + 1, 0, 4);
                }

                    // 進化先を表す矢印
                int sx = 120;
                int sy = 109;

                // frame2 cycles 0, 1, 2 with each value lasting 16 frames, so one of the three
                // arrows is highlighted in turn. Example: frame_ 37 gives 37 % 48 = 37, and 37 /
                // 16 = 2, so the third arrow uses frame 3 and the other two use frame 1.
                int frame2 = ((frame_ % 48) / 16);

                for (int i = 0; i < 3; i++)
                {
                    sx = 109 + 7 * i;

                    if (frame2 == i)
                    {
                        apdat_.resCom_.seb[3].DrawFrame(g, sx, sy,
                        apdat_.resCom_.img, 3, -1);
                    }
                    else
                    {
                        apdat_.resCom_.seb[3].DrawFrame(g, sx, sy,
                    apdat_.resCom_.img, 1, -1);
                    }
                }




                // 能力増減
                x = 29;
                y = 134;
                // Stat cells use the same three-row grid as info page 1; the values come from row
                // 2 of charaJobParam.
                for (int i = 0; i < data.CharacterData.BP_NAME.Length; i++)
                {
                    rx = x + i / 3 * 92;
                    ty = y + i % 3 * 19;

                    g.SetColor(Graphics.GetColorOfRGB(208, 242, 249));
                    g.FillRect(rx - 4, ty - 2, 93, 20);
                    g.SetColor(Graphics.GetColorOfRGB(149, 206, 217));
                    g.DrawRect(rx - 4, ty - 2, 92, 19);

                    Draw_icon(g, rx, ty, 7, i);

                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString(data.CharacterData.BP_NAME[i], (rx + 18), ty + 2);

                    int v2 = data.CharacterData.charaJobParam[2][i];
                    // Non-negative values go through Draw_plusValue. Negative values are negated
                    // and drawn with Draw_minusValue, so -3 appears as 3 in the minus style.
                    if (v2 >= 0)
                    {
                        apdat_.Draw_plusValue(g, rx + 83, ty + 3, v2, 12);
                    }
                    else
                    {
                        apdat_.Draw_minusValue(g, rx + 83, ty + 3, -v2, 19);
                    }
                }

                // メダル
                if (chara.medalNum_ >= job.jobChangeMedalNum_)
                {
                    // The last argument is true when the character holds at least the required
                    // number of medals for this job.
                    apdat_.Draw_medal3(g, 186, 96, job.jobChangeMedalNum_, true);
                }
                else
                {
                    apdat_.Draw_medal3(g, 186, 96, job.jobChangeMedalNum_, false);
                }
                // フッタメッセージ
                y = 197;
                data.JobData selectedJob = (data.JobData)ary1.ElementAt(page_);

                // The footer checks three cases in order: the target is the current job, the town
                // points are not enough, or the change is possible.
                if (chara.GetJob().id_ == selectedJob.id_)
                {
                    Draw_btmMsg(g, "現在の職業です", y,
                        false, false);
                }
                else if(!udat_.ChPayTownPoint(selectedJob.jobChangeCost_)){
                    int spy=0;
                    if(this.En()){spy=2;}

                    string noPointsMsg ="街ポイントが足りません";
                    // The icon and the message are centred as a pair on x 120. msg2_w is 18 plus
                    // the text width measured with the starting font. Example: a width of 100
                    // gives msg2_w 118, so the icon starts at 61 and the right-aligned text ends
                    // at 179.
                    int msg2_w=18+font.StringWidth(noPointsMsg);

                    apdat_.DrawSeb(g,120-msg2_w/2, y-2+spy,apdat_.resCom_.seb[44],
                        apdat_.resCom_.img[31],4);
                    
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(noPointsMsg, 120+msg2_w/2, y+spy,
                        Graphics.RIGHT);
                    
                }
                else
                {
                    Draw_btmMsg(g, "転職する", y, true, true);
                }
            }
            else
            {
                // Every other type_ value is drawn by _drawPresentAndEquip.
                _drawPresentAndEquip(g);
            }
        }
    }
}
