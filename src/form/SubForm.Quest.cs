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
	// クエスト: 一覧 (22)、参加者集め (24)、続ける (33)、カメラ (57, 58)、ダンジョン情報、クリアポイント (17)
	public partial class SubForm
	{
		const int CLEARPOINT_TIME = 30;	// クエストポイントのゲージが伸びきるフレーム

		// 募集に集まる冒険者 {キャラデータID, 登場までのフレーム (負), ふきだし (-1 なし)} (UserData.GetQuestCandidates)
		private void InitQuestGather()
		{
			ary1 = new Vector();
			ary2 = new Vector();
			dungen_listCnt = 0;
			dungen_nameCnt = 0;
			QuestData qd = quest_.GetQuestData();
			for (int i = 0; i < apdat_.characterData_.Length; i++)
			{
				apdat_.characterData_[i].flag_ = BitUtil.Off(apdat_.characterData_[i].flag_, 2);
			}
			// ふきだしは1人おきに、レベルとクエストのランクの差で
			Vector list = udat_.GetQuestCandidates();
			for (int i = 0; i < list.Size(); i++)
			{
				CharacterData cd = (CharacterData)list.ElementAt(i);
				int fuki = AppData.Clamp(cd.GetLv() - qd.appearRank_ * 2 + 1, 0, 5);
				if (qd.type_ == 0 && fuki <= 1)
				{
					fuki = 6;
				}
				ary1.AddElement(new int[] { cd.id_, -10 - i * 20, i % 2 == 0 ? fuki : -1 });
				cd.flag_ = BitUtil.On(cd.flag_, 2);
			}
		}

		private void _drawQuest(Graphics g)
		{
			if (type_ == 22)
			{
				Draw_questList(g);
			}
			else if (type_ == 17)
			{
				// クエストポイント: value1_ から value2_ へ伸びる
				apdat_.DrawWindow(g, 200, 100, 0, "クエストポイント");
				int v = GameUtil.RateConvert(frame_, 0, CLEARPOINT_TIME, value1_, value2_, true);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(v + " / " + UserData.QUEST_BOSS, 120, 112, 2);
				g.SetColor(Graphics.GetColorOfRGB(68, 100, 104));
				g.FillRect(40, 130, 160, 6);
				g.SetColor(Graphics.GetColorOfRGB(83, 255, 0));
				g.FillRect(40, 130, GameUtil.RateConvert(v, 0, UserData.QUEST_BOSS, 0, 160, true), 6);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(v >= UserData.QUEST_BOSS ? "ボス討伐クエストが出ます!" : LT("ボス討伐まであと<0>", UserData.QUEST_BOSS - v), 120, 146, 2);
				if (frame_ >= CLEARPOINT_TIME)
				{
					Draw_btmCursor(g, 212, 164);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_QUEST_CONTINUE)
			{
				// 期間が過ぎたクエストを value1_ の費用で続けるか
				apdat_.DrawWindow(g, 222, DEF_WSIZE_W5, 0, "クエスト継続");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				QuestData qd = quest_ != null ? quest_.GetQuestData() : udat_.selectQuest_.GetQuestData();
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(qd.GetName(true), 120, 90, 2);
				g.DrawString("の期間が過ぎました", 120, 108, 2);
				int d = 187;
				if (page_ == 0)
				{
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("費用", 46, 164);
					g.DrawString(YEN("G", value1_), 194, 164, 4);
					Draw_btmMsg_touch(g, "続ける", 80, d, select_ == 0, select_ == 0, 0);
					Draw_btmMsg_touch(g, "やめる", 160, d, select_ == 1, select_ == 1, 1);
				}
				else
				{
					g.DrawString(result_ == 0 ? "クエストを続けます!" : "クエストをやめます", 120, 170, 2);
					GameView.AddTouch(2, TouchOption.Create(2));
				}
			}
			else
			{
				// カメラの移動中: 行き先の名前
				Quest q = type_ == TYPE_CAMERAMOVE_DUNGEON ? (apdat_.quests_.Size() > 0 ? (Quest)apdat_.quests_.ElementAt(0) : null) : udat_.selectQuest_;
				if (q != null)
				{
					string s = type_ == TYPE_CAMERAMOVE_DUNGEON && q.GetDungeon() != null ? q.GetDungeon().GetDungeonName() : q.GetQuestData().GetName();
					apdat_.DrawWindow3(g, 40, 30, 160, 20);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(s, 120, 34, 2);
				}
			}
		}

		// クエスト一覧 (22): 名前、お宝ランク、報酬 (街の人気); 下に選んでいるクエストの種類と費用
		private void Draw_questList(Graphics g)
		{
			apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, LT("クエスト一覧 <0>件", ary1.Size()));
			apdat_.DrawBox(g, 17, TYPE_TENANT_INFO, 219, 184);
			int b = TYPE_CHARA_ITEM_EFFECT;
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString("名前", 30, b);
			g.DrawString("ランク", 160, b, 2);
			g.DrawString("報酬", 212, b, 4);
			for (int i = scrollValue_; i < ary1.Size() && i - scrollValue_ < 5; i++)
			{
				int d = TYPE_TP_LOCKOFF + (i - scrollValue_) * 19;
				Quest q = (Quest)ary1.ElementAt(i);
				QuestData qd = q.GetQuestData();
				if (i == select_)
				{
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(23, d - 2, 191, 16);
					apdat_.resCom_.seb[21].Draw(g, (float)21, (float)(d + 8), apdat_.resCom_.img, -1);
				}
				GameView.AddTouch(g, 11, 23, d - 2, 191, 16, (int)GapTag.Tactile | i);
				g.SetColor(q.new_ ? SC_WINDOW_RED : SC_WINDOW_BLACK);
				g.DrawString(qd.GetName(), 30, d);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("Lv" + q.treasureLv_, 160, d, 2);
				g.DrawString("人気+" + qd.upTownPopular_, 212, d, 4);
				if (i == select_)
				{
					q.new_ = false;
				}
			}
			apdat_.DrawVerticalScroll2(g, 221, TYPE_SHOPPING_TENANT, 4, 111, scrollValue_, ary1.Size() - 1, 5);
			if (select_ < ary1.Size())
			{
				QuestData qd = ((Quest)ary1.ElementAt(select_)).GetQuestData();
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString((qd.type_ == 0 ? "ダンジョン探索" : "モンスター討伐") + " 費用" + YEN("G", qd.cost_), 120, DUNGEONGATHER_ANIME_TIME_MAX, 2);
			}
		}

		// クエスト情報 (29 は mode 1: タップで閉じる)
		public void Draw_dungeonInfo(Graphics g, Quest quest, int mode)
		{
			QuestData qd = quest.GetQuestData();
			apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, 0, "クエスト情報");
			apdat_.DrawBox(g, 17, TYPE_TENANT_INFO, 219, 184);
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(qd.GetName(true), 120, TYPE_CHARA_ITEM_EFFECT, 2);
			Vector rows = new Vector();
			rows.AddElement(new string[] { "種類", qd.type_ == 0 ? "ダンジョン探索" : "モンスター討伐" });
			rows.AddElement(new string[] { "お宝ランク", "Lv" + quest.treasureLv_ });
			rows.AddElement(new string[] { "募集費用", YEN("G", qd.cost_) });
			rows.AddElement(new string[] { "街の人気", "+" + qd.upTownPopular_ });
			Tenant dungeon = quest.GetDungeon();
			if (dungeon != null)
			{
				int treasure = 0, monster = 0;
				for (int i = 0; i < dungeon.dungeonObjList_.Size(); i++)
				{
					int[] objt = (int[])dungeon.dungeonObjList_.ElementAt(i);
					if (objt[2] == 0 && objt[1] == 0)
					{
						treasure++;
					}
					else if (objt[2] == 0)
					{
						monster++;
					}
				}
				rows.AddElement(new string[] { dungeon.GetDungeonName(), LT("お宝<0>個 魔物<1>体", treasure + "\t" + monster) });
				if (udat_.selectQuest_ == quest)
				{
					rows.AddElement(new string[] { "探索率", dungeon.dungeonProgressEva_ + "%" });
				}
			}
			else
			{
				rows.AddElement(new string[] { "モンスター", qd.GetMonsterNum() + "体" });
			}
			for (int i = 0; i < rows.Size(); i++)
			{
				string[] row = (string[])rows.ElementAt(i);
				int d = 92 + i * 16;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString(row[0], 30, d);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(row[1], 210, d, 4);
			}
			if (mode == 1)
			{
				Draw_btmCursor(g, 212, 204);
				GameView.AddTouch(2, TouchOption.Create(2));
			}
		}

		// クエストポイント (17): ゲージが伸びきるまでは決定で飛ばし、そのあと決定で閉じる
		public void Update_clearPoint()
		{
			if (canvas_.CheckKeyPulse(CM.KEY_OK) || apdat_.IsPushSoftLabel(2))
			{
				if (frame_ < CLEARPOINT_TIME)
				{
					frame_ = CLEARPOINT_TIME;
				}
				else
				{
					Pop();
				}
			}
		}
	}
}
