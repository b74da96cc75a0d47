/*
 * Draws the quest-party screens of this SubForm. `_drawQuestParty` chooses the screen from
 * `type_`: 23 and 24 recruit adventurers, 25 to 27 list the members and candidates, 28 starts the
 * quest, 29 shows the quest info, and 30 to 32 show the results. Any other type is passed to
 * `_drawInfoAndTown`. Every screen reads state kept in instance fields (`ary1`, `ary2`, `page_`,
 * `select_`, `scrollValue_`, `frame_`, `frame2_`, `value1_`, `value2_`, `quest_`, `questData_`,
 * `udat_`). This method only reads them and sets no field, so that state must be filled in before
 * each draw. Besides drawing, each screen registers its touch areas through `GameView.AddTouch` on
 * every call.
 */
using System;
using bririlin;
using bririlin.unity;
using bririlin.unity.ui;
using form;
using data;
using game;
using main;
using surface;
using java.lang;
using java.util;
namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Screen identifiers compared against `type_`. Of these, this method tests only
        /// `TYPE_QUEST_INFO`, `TYPE_QUEST_FINISH_MONSTER` and `TYPE_QUEST_FINISH_DUNGEON` by name,
        /// and it tests types 23 to 28 and 30 as literal numbers.
        /// </summary>
        public const int TYPE_QUEST_INFO = 29;
        public const int TYPE_QUEST_FINISH_MONSTER = 31;
        public const int TYPE_QUEST_FINISH_DUNGEON = 32;
        public const int TYPE_INFO_MEMBERLIST = 35;
        public const int TYPE_INFO_INCOME = 36;
        public const int TYPE_INFO_ITEM = 37;
        public const int TYPE_INFO_EQUIP = 38;
        public const int TYPE_INFO_TENANT = 39;
        public const int TYPE_DEVELMP_OPEN_PARAM = 45;
        public const int TYPE_AS_RANKUP_TOWN = 48;
        public const int TYPE_AS_RANKUP_TOWN_ANIME = 50;
        public const int TYPE_AS_EVENT_ANIME = 53;
        public const int TYPE_CAMERAMOVE_MAA = 56;
        public const int TYPE_CAMERAMOVE_SELECTQUEST = 58;
        public const int TYPE_CHARA_INFO = 60;
        public const int TYPE_CHARA_JOBCHANGE_LIST = 61;
        public const int TYPE_CHARA_PRESENT_ANIME = 66;
        public const int TYPE_CHARA_PUTUP_BONUS = 67;
        public const int TYPE_CHARA_ITEM_EFFECT = 69;
        public const int TYPE_TENANT_INFO = 74;
        public const int TYPE_TENANT_STREN_BONUS = 82;
        public const int TYPE_SHOPPING_TENANT = 85;
        public const int TYPE_MYHOME_TAX = 90;
        public const int TYPE_NEWGAME = 91;
        public const int TYPE_GET_OBJ = 93;
        public const int TYPE_TP_LOCKOFF = 97;
        /// <summary>
        /// Window size values passed to `apdat_.DrawWindow`. Here `DEF_WSIZE_H1` goes with width
        /// 220 for the list-style windows, and `DEF_WSIZE_W5` goes with 222 for the picture-style
        /// windows.
        /// </summary>
        public const int DEF_WSIZE_H1 = 168;
        public const int DEF_WSIZE_W2 = 110;
        public const int DEF_WSIZE_H4 = 175;
        public const int DEF_WSIZE_W5 = 170;
        public const int DEF_WSIZE_H5 = 125;
        public const int DEF_WSIZE_H6 = 176;
        public const int DUNGEONGATHER_ANIME_TIME_MAX = 200;
        /// <summary>
        /// Source of `joinQuestList_`, which holds boxed character indexes of the current party. It
        /// is also the source of `IsSelectQuest`/`selectQuest_` on screen 26.
        /// </summary>
        UserData udat_;
        public int type_;
        /// <summary>
        /// Index of the first visible row in the five-row scrolling lists. It is also passed to
        /// `DrawVerticalScroll2` as the scroll position.
        /// </summary>
        int scrollValue_;
        /// <summary>
        /// Highlighted row index in the lists, compared against the absolute index `i`. On screen
        /// 28 it is instead 0 or 1, choosing which of the two buttons is highlighted.
        /// </summary>
        public int select_;
        /// <summary>
        /// Animation counter that sets the walking pose on screen 24, the phase of the departure
        /// sequence on screen 28, and the text reveal and cursor on screen 30.
        /// </summary>
        public int frame_;
        /// <summary>
        /// Second animation counter, used for the party's idle step on screen 28 and the jump cycle
        /// on screen 30.
        /// </summary>
        public int frame2_;
        String name_;
        /// <summary>
        /// Its meaning changes by screen. It indexes `QUESTJOIN_EVA_STR` on screen 28, is the rank
        /// number on screen 30, and is a `characterData_` index on screens 31 and 32.
        /// </summary>
        public int value1_;
        /// <summary>
        /// Index into `characterData_` for the second small portrait at the bottom of screens 31
        /// and 32.
        /// </summary>
        public int value2_;
        /// <summary>
        /// Sub-page selector, read as 0 or 1 on screens 25 to 28 and 30. On screen 27 the title
        /// shows it as `page_ + 1` of 2.
        /// </summary>
        public int page_;
        public JobData jobData_;
        public QuestData questData_;
        /// <summary>
        /// Its element type depends on the screen. Screen 24 uses `int[]` gatherers, screens 25 to
        /// 27 and 31 use `JInteger` character indexes, and screen 32 uses `int[]` {kind, id} pairs.
        /// A wrong element type makes the cast throw.
        /// </summary>
        public Vector ary1;
        /// <summary>
        /// On screen 24 only element 0 is read, as a `CharacterData`, and only when the vector is
        /// not empty.
        /// </summary>
        public Vector ary2;
        public Quest quest_;
        public ItemData itemData_;
        public WeaponData weaponData_;
        public ArmourData armourData_;
        public AccessoryData accessoryData_;
        /// <summary>
        /// Count drawn next to the total label on screen 24. It is static, so it is shared by all
        /// SubForm instances.
        /// </summary>
        public static int dungen_listCnt;
        public static readonly int SC_WINDOW_BLACK;
        public static readonly int SC_WINDOW_BLUE;
        public static readonly int SC_WINDOW_SELECT;
        /// <summary>
        /// Ascending stage bounds for the gatherer walk on screen 24. Entries 0 to 2 end the three
        /// movement stages, and the last entry is the exclusive upper limit beyond which a gatherer
        /// is not drawn.
        /// </summary>
        public static readonly int[] DUNGEONGATHER_ANIME;
        /// <summary>
        /// Ascending thresholds that split the middle phase of the departure animation on screen 28
        /// into alternating bands.
        /// </summary>
        public static readonly int[] QUESTSTART_AID;
        /// <summary>
        /// Phase bounds for the departure animation on screen 28, compared against `frame_`.
        /// Entries 2 and 3 also bound the final slide.
        /// </summary>
        public static readonly int[] QUESTSTART_ANIME_TIME;
        /// <summary>
        /// Per-button adjustments {x, y, width, height} added to the two touch rectangles on screen
        /// 28. `i` indexes the row, so at least two rows are read.
        /// </summary>
        public static readonly int[][] DLGSEL_TRECT;


        /// <summary>
        /// Draws one screen of the party and quest flow, chosen by `type_`, into `g`. On every call
        /// it also registers the touch areas for that screen. Types 23 to 28 and 30 are matched as
        /// literal numbers, and all other values fall through to `_drawInfoAndTown`.
        /// </summary>
        private void _drawQuestParty(Graphics g)
        {
            // Scratch coordinates that are reused and reassigned freely inside each branch. Their
            // values carry no meaning from one branch to another.
            int d = 0;
            int c = 0;
            int b = 0;
            int a = 0;
            // The font is captured before any branch runs. It is used later to measure strings for
            // centring on screens 28 and 30.
            Font df = g.GetFont();
            // Recruit screen: event picture, cost row and a single action button. The button is
            // highlighted only when `select_` is 0.
            if (type_ == 23)
            {
                apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "求む！冒険者");
                apdat_.DrawBox(g, 15, 139, 224, 202);
                Quest q = quest_;
                QuestData qd = q.GetQuestData();
                b = 67;
                g.DrawImage(apdat_.resEvent_.img[0], 30, b);
                b = 144;
                g.SetColor(SC_WINDOW_BLUE);
                g.DrawString("費用", 46, b + 20);
                // The cost is drawn with last argument 15 when `ChPayMoney(qd.cost_)` is true, and
                // with 19 otherwise. So the displayed amount changes style depending on that
                // check.
                if (apdat_.ChPayMoney(qd.cost_))
                {
                    this.apdat_.Draw_money(g, 194, b + 20 + 1, qd.cost_, 15);
                }
                else
                {
                    this.apdat_.Draw_money(g, 194, b + 20 + 1, qd.cost_, 19);
                }
                this.Draw_btmMsg(g, "冒険者を募集する", b + 40, select_ == 0, select_ == 0);
            }
            else if (type_ == 24)
            {
                this.apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "求む！冒険者");
                this.apdat_.DrawBox(g, 15, 139, 224, 202);
                b = 67;
                g.DrawImage(this.apdat_.resEvent_.img[0], 30, b);
                // Fixed coordinates for the three-stage walk. Despite their names, `y3` (61) and
                // `y1` (20) are also used as x end values, and `x2` (142) as a y value.
                int x1 = 220;
                int y1 = 20;
                int x2 = 142;
                int y2 = 121;
                int x3 = 80;
                int y3 = 61;
                b = 142;
                int x4 = 0;
                int y4 = 0;
                // Restricts drawing to the 180x80 picture area so that walkers entering from x 220
                // are cut at its edge. It is paired with `PopClip` after the overlay image.
                g.ClipRect(30, 67, 180, 80, true);
                for (int i = 0; i < this.ary1.Size(); i++)
                {
                    int[] gatherer = ((int[])this.ary1.ElementAt(i));
                    // A gatherer whose counter in `gatherer[1]` is negative, or at or past the
                    // last `DUNGEONGATHER_ANIME` entry, is skipped. Such a gatherer has not
                    // started yet or has already finished.
                    if ((gatherer[1] < 0) || (gatherer[1] >= DUNGEONGATHER_ANIME[(DUNGEONGATHER_ANIME.Length - 1)]))
                    {
                        continue;
                    }
                    // Stage 1 keeps y at 142 and gets x from `RateConvert` over 0 to `ANIME[0]`
                    // with end values 220 and 80. Stage 2 converts both x (80 to 61) and y (142 to
                    // 121). Stage 3 keeps y at 121 and converts x from 61 to 20.
                    if (gatherer[1] < DUNGEONGATHER_ANIME[0])
                    {
                        x4 = GameUtil.RateConvert(gatherer[1], 0, DUNGEONGATHER_ANIME[0], x1, x3, true);
                        y4 = x2;
                    }
                    else if (gatherer[1] < DUNGEONGATHER_ANIME[1])
                    {
                        x4 = GameUtil.RateConvert(gatherer[1], DUNGEONGATHER_ANIME[0], DUNGEONGATHER_ANIME[1], x3, y3, true);
                        y4 = GameUtil.RateConvert(gatherer[1], DUNGEONGATHER_ANIME[0], DUNGEONGATHER_ANIME[1], x2, y2, true);
                    }
                    else if (gatherer[1] < DUNGEONGATHER_ANIME[2])
                    {
                        x4 = GameUtil.RateConvert(gatherer[1], DUNGEONGATHER_ANIME[1], DUNGEONGATHER_ANIME[2], y3, y1, true);
                        y4 = y2;
                    }
                    CharacterData cdat = this.apdat_.characterData_[gatherer[0]];
                    WeaponData wdat = cdat.GetWeapon();
                    JobData jdat = cdat.GetJob();
                    // Pose frame 0 to 3, each held for 4 ticks. For example, `frame_` 37 gives 37
                    // % 16 = 5, and 5 / 4 = 1.
                    int vy = ((this.frame_ % 16) / 4);
                    UserData.SetDispPlayerData(0, jdat.GetImgId(cdat), vy, 2, this.frame_);
                    UserData.DrawDispPlayer(g, x4, y4, wdat.id_, vy);
                    // The speech bubble from `QUESTJOIN_FUKIDASHI[gatherer[2]]` appears only when
                    // `gatherer[2]` is not -1, and only during the 35 ticks from `ANIME[0] - 60`
                    // up to but not including `ANIME[0] - 25`. It is drawn 45 pixels above the
                    // walker.
                    if (((gatherer[2] != -1) && (gatherer[1] >= (DUNGEONGATHER_ANIME[0] - 60))) && (gatherer[1] < (DUNGEONGATHER_ANIME[0] - 25)))
                    {
                        this.apdat_.Draw_fukidashi(g, UserData.QUESTJOIN_FUKIDASHI[gatherer[2]], x4, (y4 - 45));
                    }
                }
                // This is drawn after the walkers and before `PopClip`, so this part of the event
                // image is layered over them inside the clipped area.
                g.DrawImage(this.apdat_.resEvent_.img[0], 30, 105, 0, 38, 19, 22);
                g.PopClip();
                b = 154;
                // The latest recruit (`ary2` element 0) is shown with its portrait, name, level
                // and medal count. When `ary2` is empty, this block is skipped.
                if (this.ary2.Size() > 0)
                {
                    a = 69;
                    b = 183;
                    CharacterData cdat = (CharacterData)this.ary2.ElementAt(0);
                    WeaponData wdat = cdat.GetWeapon();
                    JobData jdat = cdat.GetJob();
                    int vy = ((this.frame_ % 16) / 4);
                    UserData.SetDispPlayerData(0, jdat.GetImgId(cdat), vy, 1, this.frame_);
                    UserData.DrawDispPlayer(g, (a - 21), b, wdat.id_, vy);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(LT(cdat.GetName()), a, (b + 8), 2);
                    g.DrawImage(this.apdat_.resCom_.img[38], (a + 2), (b - 9));
                    // Level 10 is drawn with `img[129]`, placed 15 pixels left of the number
                    // position, instead of with digits. The same rule appears in the list screens.
                    if (cdat.GetLv() == 10)
                    {
                        g.DrawImage(this.apdat_.resCom_.img[129], ((a + 36) - 15), ((b - 9) + 2));
                    }
                    else
                    {
                        this.apdat_.DrawNumImage(g, 12, cdat.GetLv(), (a + 36), (b - 9), 0, 4);
                    }
                    a = 69;
                    b = 157;
                    this.apdat_.Draw_medal2(g, a, b, cdat.medalNum_);
                }
                a = 188;
                b = 175;
                // The running total `dungen_listCnt` is drawn at x 188, between the total label (x
                // - 56) and the unit label (x + 2).
                this.apdat_.DrawNumImage(g, 10, dungen_listCnt, a, (b - 1), 0, 4);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("合計", (a - 56), b);
                g.DrawString("人", (a + 2), b);
                GameView.AddTouch(5, 20, bririlin.unity.surface.TouchOption.Create(2));
            }
            else if ((type_ == 25) || (type_ == 26))
            {
                // Screens 25 and 26 share the member list. They differ only in the bottom line: 26
                // shows the running quest's name, and 25 shows the start prompt.
                this.apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "参加者リスト");
                this.apdat_.DrawBox(g, 17, 74, 219, 184);
                b = 69;
                g.SetColor(SC_WINDOW_BLACK);
                // The header count comes from `udat_.joinQuestList_`, while the rows come from
                // `ary1`. The two can differ, because `ary1` may hold an extra -1 entry.
                g.DrawString(LT("<0>名が参加", udat_.joinQuestList_.Size()), 74, b, 2);
                if (page_ == 0)
                {
                    c = 140;
                    g.DrawImage(apdat_.resCom_.img[38], c, (b + 1));
                    g.DrawString("がんばり", 191, b, 2);
                }
                a = 30;
                b = 97;
                // At most five rows are shown, starting at `scrollValue_`, with row `j` at y 97 +
                // j*19. For example, with `scrollValue_` 3, entry 5 is row 2 at y 135.
                for (int i = scrollValue_; i < ary1.Size(); i++)
                {
                    int j = (i - scrollValue_);
                    if (j >= 5)
                    {
                        break;
                    }
                    c = a;
                    d = (b + (j * 19));
                    int charaIdx = ((JInteger)ary1.ElementAt(i)).IntValue();
                    // The touch value puts the absolute list index `i` into the low bits, OR-ed
                    // with 131072 (bit 17). This works as long as `i` stays below 131072.
                    GameView.AddTouch(g, 11, (a - 20), (d ), 230, (16), 131072 | (i));
                    // An index of -1 is a placeholder row, which draws the request-more text
                    // instead of a character. The selection marker is still drawn on it.
                    if (charaIdx == -1)
                    {
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(("追加で参加依頼する"), ((c - 1) ), (d));
                        if (i == select_)
                        {
                            this.apdat_.resCom_.seb[21].Draw(g, (float)(c - 9), (float)(d + 8), this.apdat_.resCom_.img, -1);
                        }
                    }
                    else
                    {
                        CharacterData cd = this.apdat_.characterData_[charaIdx];
                        JobData jd = this.apdat_.jobData_[cd.jobId_];
                        Draw_charaBackRect(g, (c - 1), (d - 2), 16, 16);
                        Draw_charaClip2(g, (c - 1), (d - 1) + 1, jd.GetImgId(cd), 1, 15, 14);
                        if (i == select_)
                        {
                            this.apdat_.resCom_.seb[21].Draw(g, (float)(c - 9), (float)(d + 8), this.apdat_.resCom_.img, -1);
                        }
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(LT(cd.GetName()), (c + 18), d);
                        int ex = (c + 125);
                        if (cd.GetLv() == 10)
                        {
                            g.DrawImage(this.apdat_.resCom_.img[129], (ex - 15), (d + 2));
                        }
                        else
                        {
                            this.apdat_.DrawNumImage(g, 11, cd.GetLv(), ex, d, 0, 4);
                        }
                        this.apdat_.DrawNumImage(g, 12, cd.putUp_, (c + 177), d, 0, 4);
                    }
                }
                // The scrollbar gets the last index (`Size - 1`) and the five-row window. An empty
                // `ary1` passes -1.
                this.apdat_.DrawVerticalScroll2(g, 221, 85, 4, 111, this.scrollValue_, (this.ary1.Size() - 1), 5);
                b = 200;
                g.SetColor(SC_WINDOW_BLACK);
                // On screen 26 the bottom line is drawn only when `IsSelectQuest()` is true.
                // Otherwise it stays blank.
                if (type_ == 26)
                {
                    if (udat_.IsSelectQuest())
                    {
                        Quest q = udat_.selectQuest_;
                        QuestData qd = q.GetQuestData();
                        g.DrawString(LT("<0>を実行中", qd.GetName()), 120, b, 2);
                    }
                }
                else
                {
                    g.DrawString("[開始]で出発！", 120, b, 2);
                }
            }
            else if (type_ == 27)
            {
                // Candidate list split over two pages. Page 0 shows name, level and join cost.
                // Page 1 shows equipment parameters and medal count. Every `ary1` entry must be a
                // valid character index here, because -1 is not handled.
                this.apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT("参加依頼 <0>/2", (page_ + 1)));
                this.apdat_.DrawBox(g, 17, 74, 219, 184);
                Draw_titleBarArrow(g, 220, DEF_WSIZE_H1);
                b = 69;
                if (page_ == 0)
                {
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("名前", 30, b);
                    g.DrawString("参加費用", 184, b, 2);
                    c = 129;
                    g.DrawImage(this.apdat_.resCom_.img[38], c, (b + 1));
                }
                else if (page_ == 1)
                {
                    a = 53;
                    b = 67;
                    // The header icons are spaced 36 pixels apart from x 53. One is drawn for each
                    // `EP_NAME` entry, matching the per-row values drawn from x 80 below.
                    for (int i = 0; i < CharacterData.EP_NAME.Length; i++)
                    {
                        c = a + (i * 36);
                        d = b;
                        Draw_icon(g, c, d, 8, i);
                    }
                    a = 199;
                    b = 67;
                    Draw_icon(g, a, b, 6, 1);
                }
                a = 30;
                b = 97;
                // Same five-row window and 19-pixel row pitch as the member list. The selected row
                // also gets a filled highlight bar, 191 by 16.
                for (int i = scrollValue_; i < ary1.Size(); i++)
                {
                    int j = (i - scrollValue_);
                    if (j >= 5)
                    {
                        break;
                    }
                    c = a;
                    d = (b + (j * 19));
                    int charaIdx = ((JInteger)ary1.ElementAt(i)).IntValue();
                    if (i == select_)
                    {
                        g.SetColor(SC_WINDOW_SELECT);
                        g.FillRect((c - 7), (d - 2), 191, 16);
                    }
                    // The touch rectangle matches the highlight bar. The touch value again carries
                    // `i` OR-ed with 131072.
                    GameView.AddTouch(g, 11, (c - 7), (d - 2), 191, 16, 131072 | (i), bririlin.unity.surface.TouchOption.Create(16).Margin(29,29,0,0));
                    CharacterData cd = this.apdat_.characterData_[charaIdx];
                    JobData jd = this.apdat_.jobData_[cd.jobId_];
                    Draw_charaBackRect(g, (c - 1), (d - 2), 16, 16);
                    Draw_charaClip(g, (c - 1), (d - 1), jd.GetImgId(cd), 1, 15, 14);
                    if (i == select_)
                    {
                        this.apdat_.resCom_.seb[21].Draw(g, (float)(c - 9), (float)(d + 8), this.apdat_.resCom_.img, -1);
                    }
                    if (page_ == 0)
                    {
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(LT(cd.GetName()), (c + 18), d);
                        int ex = 145;
                        if (cd.GetLv() == 10)
                        {
                            g.DrawImage(this.apdat_.resCom_.img[129], (ex - 15), (d + 2));
                        }
                        else
                        {
                            this.apdat_.DrawNumImage(g, 11, cd.GetLv(), ex, d, 0, 4);
                        }
                        // Join cost uses the same style switch as the recruit cost. The last
                        // argument is 15 when `ChPayMoney` accepts `questJoinCost_`, and 19
                        // otherwise.
                        if (apdat_.ChPayMoney(cd.questJoinCost_))
                        {
                            this.apdat_.Draw_money(g, (c + 182), (d + 1), cd.questJoinCost_, 15);
                        }
                        else
                        {
                            this.apdat_.Draw_money(g, (c + 182), (d + 1), cd.questJoinCost_, 19);
                        }
                    }
                    else if (page_ == 1)
                    {
                        // One value of `equipParam_` is drawn for each `EP_NAME` entry at x 80 +
                        // k*36, so `equipParam_` needs at least that many entries.
                        for (int k = 0; k < CharacterData.EP_NAME.Length; k++)
                        {
                            int x1 = (80 + (k * 36));
                            int y1 = (d + 1);
                            this.apdat_.DrawNumImage(g, 15, cd.equipParam_[k], x1, (y1 + 1), 0, 4);
                        }
                        c = 211;
                        this.apdat_.DrawNumImage(g, 12, cd.medalNum_, c, (d + 1), 0, 4);
                    }
                }
                this.apdat_.DrawVerticalScroll2(g, 221, 85, 4, 111, this.scrollValue_, (this.ary1.Size() - 1), 5);
                b = 200;
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("冒険者を選択してください", 120, b, 2);
            }
            else if (type_ == 28)
            {
                // Quest start: the party stands in a row over a three-piece backdrop. Page 0 asks
                // for confirmation with an evaluation. Page 1 plays the departure and names the
                // quest.
                this.apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "クエスト開始");
                this.apdat_.DrawBox(g, 15, 139, 224, 202);
                QuestData qd = questData_;
                b = 66;
                g.DrawImage(this.apdat_.resCom_.img[39], 30, b, 0, 0, 93, 82);
                g.DrawImage(this.apdat_.resCom_.img[39], 109, b, 1, 0, 91, 82);
                g.DrawImage(this.apdat_.resCom_.img[39], 189, b, 1, 0, 20, 82);
                g.SetColor(Graphics.GetColorOfRGB(148, 148, 148));
                g.DrawRect(30, b, 179, 81);
                g.ClipRect(30, 66, 180, 82, true);
                d = 134;
                // The row's start (`x0`) and end (`tx0`) x values come from `RateConvert` on the
                // party size, with size bounds 3 and 10 and end values 80/50 and 160/190. Each
                // member's x then comes from its index between `x0` and `tx0`.
                int x0 = GameUtil.RateConvert(udat_.joinQuestList_.Size(), 3, 10, 80, 50, true);
                int tx0 = GameUtil.RateConvert(udat_.joinQuestList_.Size(), 3, 10, 160, 190, true);
                for (int i = 0; i < udat_.joinQuestList_.Size(); i++)
                {
                    int charaIdx = ((JInteger)udat_.joinQuestList_.ElementAt(i)).IntValue();
                    CharacterData cd = this.apdat_.characterData_[charaIdx];
                    int px = GameUtil.RateConvert(i, 0, udat_.joinQuestList_.Size() - 1, x0, tx0, true);
                    int fx = 0;
                    int py1 = 0;
                    int vx = ((this.frame2_ % 16) / 4);
                    int py2 = 0;
                    if (page_ == 0)
                    {
                    }
                    else if (page_ == 1)
                    {
                        // Page 1 phases by `frame_`. Before `TIME[0]` there is no change. Up to
                        // `TIME[1]` there are bands. Up to `TIME[2]` there is no change. After
                        // that comes the slide.
                        if (this.frame_ < QUESTSTART_ANIME_TIME[0])
                        {
                        }
                        else if (this.frame_ < QUESTSTART_ANIME_TIME[1])
                        {
                            // `vy` counts ticks into the middle phase. Bands ending at `AID[0]`,
                            // `AID[2]` and `AID[4]` set pose value 4 with frame 0. The bands in
                            // between keep the default idle step.
                            int vy = (this.frame_ - QUESTSTART_ANIME_TIME[0]);
                            if (vy < QUESTSTART_AID[0])
                            {
                                py1 = 4;
                                vx = 0;
                            }
                            else if (vy < QUESTSTART_AID[1])
                            {
                            }
                            else if (vy < QUESTSTART_AID[2])
                            {
                                py1 = 4;
                                vx = 0;
                            }
                            else if (vy < QUESTSTART_AID[3])
                            {
                            }
                            else if (vy < QUESTSTART_AID[4])
                            {
                                py1 = 4;
                                vx = 0;
                            }
                            else if (vy < QUESTSTART_AID[5])
                            {
                            }
                        }
                        else if (this.frame_ < QUESTSTART_ANIME_TIME[2])
                        {
                        }
                        else
                        {
                            // Final phase: the horizontal offset `fx` comes from `RateConvert` on
                            // `frame_` over `TIME[2]` to `TIME[3]`, with end values 0 and -180. It
                            // is added to both the shadow and the sprite.
                            fx = GameUtil.RateConvert(this.frame_, QUESTSTART_ANIME_TIME[2], QUESTSTART_ANIME_TIME[3], 0, -180, true);

                        }

                    }
                    // The shadow sprite is drawn before the character, so the character appears
                    // over it at the same x.
                    this.apdat_.DrawSeb(g, (px + fx), d, this.apdat_.resCom_.seb[25], this.apdat_.resCom_.img[3], 0);
                    UserData.SetDispPlayerData(py1, cd.GetJob().GetImgId(cd), vx, 2, this.frame2_);
                    UserData.DrawDispPlayer(g, (px + fx), (d + py2), cd.equipDataId_[0], vx);
                }
                g.PopClip();
                if (page_ == 0)
                {
                    // The icon and evaluation text are centred as one block of width 20 plus the
                    // text width. For example, a 60-pixel text gives w 80, so the icon is at x 75
                    // and the text is anchored at x 160.
                    int w = 20 + df.StringWidth(UserData.QUESTJOIN_EVA_STR[value1_]);
                    c = 120 - (w / 2);
                    d = 185;
                    Draw_charaBackRect(g, (c - 5), (d - 24), 16, 16);
                    g.DrawImage(this.apdat_.resCom_.img[126], (c - 5), (d - 24), 0, 0, 16, 16);
                    c = 120 + (w / 2);
                    d = 164;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(UserData.QUESTJOIN_EVA_STR[value1_], c, d, 4);
                    d = 187;
                    int hoseiX = 40;
                    if (select_ == 0)
                    {
                        this.Draw_btmMsg(g, "開始する", (120 - hoseiX), d, true, true);
                        this.Draw_btmMsg(g, "考え直す", (120 + hoseiX), d, false, false);
                    }
                    else if (select_ == 1)
                    {
                        this.Draw_btmMsg(g, "開始する", (120 - hoseiX), d, false, false);
                        this.Draw_btmMsg(g, "考え直す", (120 + hoseiX), d, true, true);
                    }
                    // The touch boxes use width 58 and x values 51 and 141 (80 - 29 + i*90) before
                    // the `DLGSEL_TRECT` adjustments. Their values carry the button index `i`
                    // OR-ed with 131072.
                    hoseiX = 58;
                    for (int i = 0; i < 2; i++)
                    {
                        c = (80 - (hoseiX / 2)) + (i * 90);
                        GameView.AddTouch(g, 3, c + DLGSEL_TRECT[i][0], d + DLGSEL_TRECT[i][1], hoseiX + DLGSEL_TRECT[i][2], 16 + DLGSEL_TRECT[i][3], 131072 | (i));
                    }
                }
                else if (page_ == 1)
                {
                    d = 165;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(qd.GetName(), 120, d, 2);
                    g.DrawString("に出発します！", 120, (d + 20), 2);
                    GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(2));
                }
            }
            else if (type_ == TYPE_QUEST_INFO)
            {
                // The quest info screen is drawn entirely by `Draw_dungeonInfo`, with `quest_` and
                // mode 1.
                this.Draw_dungeonInfo(g, quest_, 1);
            }
            else if (type_ == 30)
            {
                // Victory screen: the rank badge sized to its digit count, the party jumping, and
                // text revealed from the top as `frame_` advances.
                this.apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "勝利！");
                this.apdat_.DrawBox(g, 15, 139, 224, 202);
                QuestData qd = questData_;
                b = 66;
                g.DrawImage(this.apdat_.resCom_.img[39], 30, b, 0, 0, 93, 82);
                g.DrawImage(this.apdat_.resCom_.img[39], 109, b, 1, 0, 91, 82);
                g.DrawImage(this.apdat_.resCom_.img[39], 189, b, 1, 0, 20, 82);
                g.SetColor(Graphics.GetColorOfRGB(148, 148, 148));
                g.DrawRect(30, b, 179, 81);
                c = 120;
                d = 80;
                int rank = value1_;
                int fig = AppData.GetFig(rank);
                // The badge width grows by 8 for each unit of `GetFig(rank)`, and the badge is
                // centred on x 120. For example, fig 3 gives w 46, so the badge starts at x 97 and
                // the digits start at x 119.
                int w = 22 + fig * 8;
                this.apdat_.DrawSeb(g, (c - (w / 2)), (d - 6), this.apdat_.resCom_.seb[60], apdat_.resCom_.img[50], 0);
                this.apdat_.DrawNumImage(g, 12, rank, ((c - (w / 2)) + 17 + 5), d - 7, 0, 1);
                d = 134;
                // The party row is spaced exactly as on the start screen, using the same
                // size-based `x0` and `tx0`.
                int x0 = GameUtil.RateConvert(udat_.joinQuestList_.Size(), 3, 10, 80, 50, true);
                int tx0 = GameUtil.RateConvert(udat_.joinQuestList_.Size(), 3, 10, 160, 190, true);
                for (int i = 0; i < udat_.joinQuestList_.Size(); i++)
                {
                    int charaIdx = ((JInteger)udat_.joinQuestList_.ElementAt(i)).IntValue();
                    CharacterData cd = this.apdat_.characterData_[charaIdx];
                    int px = GameUtil.RateConvert(i, 0, udat_.joinQuestList_.Size() - 1, x0, tx0, true);
                    this.apdat_.DrawSeb(g, px, d, this.apdat_.resCom_.seb[25], this.apdat_.resCom_.img[3], 0);

                    int py1 = 0;
                    int py2 = 0;
                    // A 26-tick cycle on `frame2_`. Ticks 0 to 9 stand still with pose 0. Ticks 10
                    // to 25 use pose 6 and lift the sprite by `GetParabolaPos(8, 16, vy)` for `vy`
                    // 0 to 15.
                    int vx = (frame2_ % 26);
                    int fy = 0;
                    if (vx < 10)
                    {
                        py1 = 0;
                    }
                    else
                    {
                        py1 = 6;
                        int vy = (vx - 10);
                        fy = -(int)GameUtil.GetParabolaPos(8, 16, vy);

                    }

                    UserData.SetDispPlayerData(py1, cd.GetJob().GetImgId(cd), py2, 2, this.frame2_);
                    UserData.DrawDispPlayer(g, px, d + fy, cd.GetWeapon().id_, py2);
                }
                b = 176;
                // The clip height comes from `RateConvert` on `frame_` over 5 to 40 with end
                // values 0 and 48. The clip starts at y 158, so the message lines appear
                // gradually. It is paired with `PopClip` below.
                int fx0 = GameUtil.RateConvert(frame_, 5, 40, 0, 48, true);
                g.ClipRect(0, (b - 18), 240, fx0, true);
                if (page_ == 0)
                {
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(qd.GetName(true), 120, (b - 12), 2);
                    g.DrawString("をクリアしました!!", 120, (b + 12), 2);
                }
                else
                {
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("クエストクリアにより", 120, (b - 18), 2);
                    g.DrawString("街の人気が", 120, b, 2);
                    String s1 = "上昇しました!";
                    int popular = qd.upTownPopular_;
                    int popularFig = AppData.GetFig(popular);
                    // The popularity line is centred as one block: the number's width (`GetFig` ×
                    // 10), a 2-pixel gap and the text width. The text is then drawn right after
                    // the number.
                    int popularWidth = (popularFig * 10) + 2 + df.StringWidth(s1);
                    this.apdat_.DrawNumImage(g, 16, popular, (120 - (popularWidth / 2)), b + 18, 0, 1);
                    g.DrawString(s1, ((120 - (popularWidth / 2)) + (popularFig * 10) + 2), (b + 18), 1);

                }
                g.PopClip();

                // The continue cursor is shown only once `frame_` reaches 40, which matches the
                // end of the text reveal range.
                if (frame_ >= 40)
                {
                    Draw_btmCursor(g, 212, 204);
                }
                GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(2));
            }
            else if (type_ == TYPE_QUEST_FINISH_MONSTER)
            {
                // Monster results: a five-row list of each member's name, knock-out count and down
                // count, then the clear message and two small portraits for `value1_` and
                // `value2_`.
                this.apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "成果");
                this.apdat_.DrawBox(g, 17, 74, 219, 184);
                QuestData qd = questData_;
                b = 69;
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("名前", 30, b);
                g.DrawString("倒した数", 127, b);
                g.DrawString("ﾀﾞｳﾝ", 185, b);
                a = 30;
                b = 97;
                for (int i = scrollValue_; i < ary1.Size(); i++)
                {
                    int j = (i - scrollValue_);
                    if (j >= 5)
                    {
                        break;
                    }
                    int charaIdx = ((JInteger)ary1.ElementAt(i)).IntValue();
                    CharacterData cd = this.apdat_.characterData_[charaIdx];
                    c = a;
                    d = (b + (j * 19));
                    // The portrait cell is a 16x16 fill, a 15x15 outline and a 15x15 clip. The
                    // sprite is drawn below the cell's top at y + 21, so the clip crops it to the
                    // cell.
                    g.SetColor(Graphics.GetColorOfRGB(196, 236, 169));
                    g.FillRect((c - 1), (d - 2), 16, 16);
                    g.SetColor(Graphics.GetColorOfRGB(204, 204, 204));
                    g.DrawRect((c - 1), (d - 2), 15, 15);
                    g.ClipRect((c - 1), (d - 2), 15, 15, true);
                    UserData.SetDispPlayerData(0, cd.GetJob().GetImgId(cd), 0, 1, 0);
                    UserData.DrawDispPlayer(g, (c + 7), (d + 20) + 1);
                    g.PopClip();
                    if (i == select_)
                    {
                        this.apdat_.resCom_.seb[21].Draw(g, (float)(c - 9), (float)(d + 8), this.apdat_.resCom_.img, -1);
                    }
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(cd.GetName(), (c + 18), d);
                    this.apdat_.Draw_count3(g, (c + 132), d + 1, cd.quest_knockOutNum_, 12);
                    this.apdat_.Draw_count2(g, c + 180, d + 1, cd.quest_downNum_, 12);
                }
                this.apdat_.DrawVerticalScroll2(g, 221, 85, 4, 110, this.scrollValue_, (this.ary1.Size() - 1), 5);
                b = 197;
                // When `Jp()` is false, the clear message is drawn as plain text at font size 10
                // instead of through `Draw_btmMsg`. The size is reset right after, so later
                // drawing uses the normal size.
                if (Jp())
                {
                    this.Draw_btmMsg(g, LT("<0>をクリア!", qd.GetName(true)), b, false, false);
                }
                else
                {
                    g.SetColor(SC_WINDOW_BLACK);
                    this.SetFontSize(g, 10);
                    g.DrawString(LT("<0>をクリア!", qd.GetName(true)), 120, (b + 2 + 1), 2);
                    this.ResetFontSize(g);
                }
                // The bottom portraits use direction arguments 1 (left, x 14) and 2 (right, x
                // 211). Both indexes must be valid `characterData_` entries.
                CharacterData cdo = this.apdat_.characterData_[value1_];
                CharacterData cdt = this.apdat_.characterData_[value2_];
                d = 199;
                c = 14;
                g.ClipRect((c - 1), (d - 2), 15, 15, true);
                UserData.SetDispPlayerData(0, cdo.GetJob().GetImgId(cdo), 0, 1, 0);
                UserData.DrawDispPlayer(g, (c + 7), (d + 20) + 1);
                g.PopClip();
                c = 211;
                g.ClipRect((c - 1), (d - 2), 15, 15, true);
                UserData.SetDispPlayerData(0, cdt.GetJob().GetImgId(cdt), 0, 2, 0);
                UserData.DrawDispPlayer(g, (c + 7), (d + 20) + 1);
                g.PopClip();
                GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(2));

            }
            else if (type_ == TYPE_QUEST_FINISH_DUNGEON)
            {
                // Treasure results: the quest name with its treasure level in the header, then a
                // five-row list of loot, each row with an icon, name and price at x 210.
                this.apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "成果");
                this.apdat_.DrawBox(g, 17, 74, 219, 184);
                Quest quest = quest_;
                QuestData qd = questData_;
                b = 69;
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(qd.GetName(true), 34, b);
                a = 171;
                apdat_.DrawSeb(g, (a + 15), b + 12, apdat_.resCom_.seb[27], apdat_.resCom_.img[6], 2);
                apdat_.DrawNumImage(g, 11, quest.treasureLv_, (a + 37), b, 0, 4);
                a = 30;
                b = 97;
                for (int i = scrollValue_; i < ary1.Size(); i++)
                {
                    int j = (i - scrollValue_);
                    if (j >= 5)
                    {
                        break;
                    }
                    // Each entry is {kind, id}. Kind selects the data table and the icon category,
                    // and id indexes into that table.
                    int[] dd = (int[])ary1.ElementAt(i);
                    int type = dd[0];
                    int id = dd[1];
                    c = a;
                    d = (b + (j * 19));
                    int x1 = 210;
                    // Kinds 0 to 3 map to item, weapon, armour and accessory, with icon categories
                    // 1 to 4. Any other kind draws nothing, but its row slot still counts toward
                    // the five visible rows.
                    switch (type)
                    {
                        case 0:
                            {
                                ItemData id2 = apdat_.itemData_[id];
                                Draw_icon(g, c, (d - 3), 1, id2.icon_);
                                g.SetColor(SC_WINDOW_BLACK);
                                g.DrawString(id2.name_, (c + 20), d);
                                apdat_.Draw_money(g, x1, d + 1, id2.price_, 15);
                                break;
                            }
                        case 1:
                            {
                                WeaponData wd = apdat_.weaponData_[id];
                                Draw_icon(g, c, (d - 3), 2, wd.icon_);
                                g.SetColor(SC_WINDOW_BLACK);
                                g.DrawString(wd.name_, (c + 20), d);
                                apdat_.Draw_money(g, x1, d + 1, wd.price_, 15);
                                break;
                            }
                        case 2:
                            {
                                ArmourData ad = apdat_.armourData_[id];
                                Draw_icon(g, c, (d - 3), 3, ad.icon_);
                                g.SetColor(SC_WINDOW_BLACK);
                                g.DrawString(ad.name_, (c + 20), d);
                                apdat_.Draw_money(g, x1, d + 1, ad.price_, 15);
                                break;
                            }
                        case 3:
                            {
                                AccessoryData ad = apdat_.accessoryData_[id];
                                Draw_icon(g, c, (d - 3), 4, ad.icon_);
                                g.SetColor(SC_WINDOW_BLACK);
                                g.DrawString(ad.name_, (c + 20), d);
                                apdat_.Draw_money(g, x1, d + 1, ad.price_, 15);
                                break;
                            }
                    }
                }
                // Same scrollbar as the monster results, with height 110 instead of 111 as in the
                // member lists.
                this.apdat_.DrawVerticalScroll2(g, 221, 85, 4, 110, this.scrollValue_, (this.ary1.Size() - 1), 5);
                b = 197;
                this.Draw_btmMsg(g, "お宝をｹﾞｯﾄしました!", b, false, false);
                // Same two-portrait footer as the monster results, but placed at x 35 and x 189.
                CharacterData cdo = this.apdat_.characterData_[value1_];
                CharacterData cdt = this.apdat_.characterData_[value2_];
                d = 199;
                c = 35;
                g.ClipRect((c - 1), (d - 2), 15, 15, true);
                UserData.SetDispPlayerData(0, cdo.GetJob().GetImgId(cdo), 0, 1, 0);
                UserData.DrawDispPlayer(g, (c + 7), (d + 20) + 1);
                g.PopClip();
                c = 189;
                g.ClipRect((c - 1), (d - 2), 15, 15, true);
                UserData.SetDispPlayerData(0, cdt.GetJob().GetImgId(cdt), 0, 2, 0);
                UserData.DrawDispPlayer(g, (c + 7), (d + 20) + 1);
                g.PopClip();
                GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(2));

            }
            else
            {
                // Any `type_` not handled above, including the other TYPE constants, is drawn by
                // `_drawInfoAndTown`.
                this._drawInfoAndTown(g);
            }
        }
    }
}
