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
	// 街のランクアップ (48-50)、街イベント (51-54)、イベントの知らせ (11)
	public partial class SubForm
	{
		// イベントの知らせ (type 11) の {題, 文}: eventIds_ の番号ごと (0 はランクアップのファンファーレ、1 は街イベントのジングル)
		static readonly string[][] EVENT_NEWS = {
			new string[] { "街のランクアップ", "<0>が<br>ランク<1>の街になりました！" },
			new string[] { "街イベント", "新しい街イベントが<br>開催できるようになりました！" },
		};

		private void _drawTown(Graphics g)
		{
			if (type_ == 11) {
				string[] news = EVENT_NEWS[eventIds_[page_]];
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, news[0]);
				apdat_.DrawBox(g, 15, 139, 224, 202);
				g.DrawImage(apdat_.resEvent_.img[11], 30, 67);
				Draw_lines(g, LT(news[1], apdat_.save_.strs[0] + "\t" + udat_.nowRank_), 160);
				if (frame_ >= 40) {
					Draw_btmCursor(g);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_AS_RANKUP_TOWN || type_ == TYPE_AS_RANKUP_TOWN_AUTO) {
				// 条件: 0行目はランクアップ (AUTO は了解)、1-4行目は条件 (決定でヒント)
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "街のランクアップ");
				apdat_.DrawBox(g, 17, 74, 219, 184);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LT("街ランク <0> → <1>", udat_.nowRank_ + "\t" + (udat_.nowRank_ + 1)), 120, 69, 2);
				bool auto = type_ == TYPE_AS_RANKUP_TOWN_AUTO;
				Draw_btmMsg_touch(g, auto ? "了解" : "ランクアップする", 120, 91, select_ == 0, select_ == 0, 0);
				int[] terms = apdat_.rankUpTerm_[udat_.nowRank_].terms_;
				for (int i = 0; i < terms.Length; i++) {
					int cy = 114 + i * 19;
					if (select_ == i + 1) {
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(23, cy - 2, 191, 16);
					}
					if (!auto) {
						GameView.AddTouch(g, 11, 23, cy - 2, 191, 16, (int)GapTag.Tactile | (i + 1));
					}
					long[] v = RankUpTerm.GetTermValue(terms[i], udat_.nowRank_);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(RankUpTerm.TERM_NAMES[terms[i]], 30, cy);
					g.DrawString(AppData.CommaSeparate(v[0]) + "/" + AppData.CommaSeparate(v[1]), 186, cy, 4);
					g.SetColor(RankUpTerm.rankUpTerm_ch[i] ? SC_WINDOW_BLUE : SC_WINDOW_RED);
					g.DrawString(RankUpTerm.rankUpTerm_ch[i] ? "○" : "×", 206, cy, 2);
				}
				string next = Get_rankOpenNames(udat_.nowRank_ + 1);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(next.Length > 0 ? "次のランクで " + next : "条件をそろえてランクアップ", 120, 198, 2);
			}
			else if (type_ == TYPE_AS_RANKUP_TOWN_ANIME) {
				// 式典: 門が開く、松明・女神像、燭台を運ぶ; 終わりに新しく使えるもの
				udat_.Draw_townRankUp(g, frame_, frame2_, page_, ary1);
				string open = Get_rankOpenNames(udat_.nowRank_);
				if (page_ == 2 && open.Length > 0) {
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(open + " が使えます", 120, 70, 2);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_AS_EVENT_SELECT) {
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "街イベント");
				apdat_.DrawBox(g, 17, 74, 219, 184);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("イベント", 51, 69);
				g.DrawString("費用", 162, 69);
				for (int i = scrollValue_; i < ary1.Size() && i < scrollValue_ + 5; i++) {
					AsEventData ed = (AsEventData)ary1.ElementAt(i);
					int cy = 97 + (i - scrollValue_) * 19;
					if (i == select_) {
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(23, cy - 2, 191, 16);
					}
					GameView.AddTouch(g, 11, 3, cy - 2, 231, 16, (int)GapTag.Tactile | i);
					Draw_icon(g, 29, cy - 2, TYPE_ICON_MAP, ed.icon_);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(ed.name_, 48, cy);
					if (ed.new_) {
						g.SetColor(SC_WINDOW_RED);
						g.DrawString("NEW", 140, cy, 4);
					}
					g.SetColor(udat_.ChPayTownPoint(ed.price_) ? SC_WINDOW_BLACK : SC_WINDOW_RED);
					g.DrawString(AppData.CommaSeparate(ed.price_), 206, cy, 4);
				}
				apdat_.DrawVerticalScroll2(g, 221, 85, 4, DEF_WSIZE_W2, scrollValue_, ary1.Size() - 1, 5);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LT("街ポイント <0>  今季あと<1>回", AppData.CommaSeparate(udat_.townPoint_) + "\t" + udat_.asEventNumSeason_), 120, 198, 2);
			}
			else if (type_ == TYPE_AS_EVENT_INFO) {
				// 開催の確認: はい / いいえ (左右)
				AsEventData ed = asEventData_;
				bool exe = BitUtil.Check(ed.flag_, (int)AsEventData.CONTROL_FLAG.EXE_ENABLE);
				apdat_.DrawWindow(g, DEF_WSIZE_W5, DEF_WSIZE_H5, 0, "街イベント");
				apdat_.DrawBox(g, 42, 95, 197, 162);
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("「" + ed.name_ + "」", 120, 110, 2);
				Draw_lines(g, AsEventData.EF_EXPLAIN[ed.efType_], 128);
				g.DrawString(LT("費用 <0>街ポイント", AppData.CommaSeparate(ed.price_)), 120, 160, 2);
				g.DrawString(exe ? "実行しますか?" : "開催しますか?", 120, 92, 2);
				for (int i = 0; i < 2; i++) {
					Draw_btmMsg_touch(g, BUTTONSTR_HAI_IIE[i], 90 + i * 60, 176, i == select_, i == select_, i);
				}
			}
			else if (type_ == TYPE_AS_EVENT_ANIME) {
				AsEventData ed = asEventData_;
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "街イベント");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				g.DrawImage(apdat_.resEvent_.img[11], 30, 67);
				Draw_spChara(g, 120, 139, 2, frame_ < ASEVENT_ANIME_TIME[1] ? 0 : 1, 0, frame_);
				if (frame_ < ASEVENT_ANIME_TIME[1]) {
					apdat_.Draw_fukidashi(g, ed.name_ + "!", 124, 96);
				}
				if (frame_ >= ASEVENT_ANIME_TIME[0]) {
					bool exe = BitUtil.Check(ed.flag_, (int)AsEventData.CONTROL_FLAG.EXE_ENABLE);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("「" + ed.name_ + (exe ? "」を実行しました！" : "」を開催しました！"), 120, 158, 2);
					Draw_lines(g, AsEventData.EF_EXPLAIN[ed.efType_], 176);
				}
				if (frame_ >= ASEVENT_ANIME_TIME[ASEVENT_ANIME_TIME.Length - 1]) {
					Draw_btmCursor(g);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_AS_EVENT_AFTER) {
				// 成果: 冒険者のにこにこ度 (上がった分)、2人の感想
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, asEventData_.name_);
				apdat_.DrawBox(g, 17, 74, 219, 184);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("名前", 30, 69);
				g.DrawString("にこにこ", 196, 69, 2);
				for (int i = scrollValue_; i < ary1.Size() && i < scrollValue_ + 5; i++) {
					CharacterData cd = (CharacterData)ary1.ElementAt(i);
					int cy = 97 + (i - scrollValue_) * 19;
					if (i == select_) {
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(23, cy - 2, 191, 16);
					}
					Draw_charaBackRect(g, 29, cy - 2, 16, 16);
					Draw_charaClip(g, 29, cy - 1, cd.GetJob().GetImgId(cd), 1, 15, 14);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(cd.GetName(), 48, cy);
					g.DrawString(cd.niconicoValue_ + "(+" + asEventData_.efValue_ + ")", 210, cy, 4);
				}
				apdat_.DrawVerticalScroll2(g, 221, 85, 4, DEF_WSIZE_W2, scrollValue_, ary1.Size() - 1, 5);
				g.SetColor(SC_WINDOW_BLACK);
				if (frame_ % 80 < 40) {
					g.DrawString(apdat_.characterData_[value1_].GetName() + "「楽しかった！」", 120, 198, 2);
				} else {
					g.DrawString(apdat_.characterData_[value2_].GetName() + "「またやってね！」", 120, 198, 2);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
		}

		// 文を <br> で行に分けて中央に1行18ずつ
		void Draw_lines(Graphics g, string text, int y)
		{
			Vector lines = SplitText(g, text, 190);
			g.SetColor(SC_WINDOW_BLACK);
			for (int i = 0; i < lines.Size(); i++) {
				g.DrawString((string)lines.ElementAt(i), 120, y + i * 18, 2);
			}
		}

		// 街ランク rank で使えるようになる街イベントと売りに出る施設の名前 ("・" でつなぐ)
		string Get_rankOpenNames(int rank)
		{
			string s = string.Empty;
			for (int i = 0; i < apdat_.asEventData_.Length; i++) {
				if (apdat_.asEventData_[i].townRank_ == rank) {
					s += (s.Length > 0 ? "・" : string.Empty) + apdat_.asEventData_[i].name_;
				}
			}
			for (int i = 0; i < apdat_.tenantData_.Length; i++) {
				if (apdat_.tenantData_[i].sellTownRank_ == rank) {
					s += (s.Length > 0 ? "・" : string.Empty) + apdat_.tenantData_[i].name_;
				}
			}
			return s;
		}
	}
}
