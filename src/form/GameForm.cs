using bririlin.unity.io;
using bririlin.unity.ui;
using bririlin.unity.surface;
using game;
using main;
using surface;

namespace form
{
	// 街の画面 (apdat_.frmGame_)
	public partial class GameForm : MyFormBase
	{
		public const int FORM_ID = 9;

		// 街を映す範囲 (上24は情報バー)
		public static int VIEW_X = 0;
		public static int VIEW_Y = 24;
		public static int VIEW_W = 240;
		public static int VIEW_H = 216;
		// 下のバー: アイコン {x, y, 幅, 高さ} と左右の窓の幅 (合わせて240)
		public static int[] BBAR_ICON_DATA = { 0, 0, 40, 22 };
		public static int BBAR_LEFT_BASE_W = 100;
		public static int BBAR_RIGHT_BASE_W = 100;
		// 状態ごとのソフトキー {左, 右} (AppData.softLabels_ の番号): 0通常 1建設 2-5 6キャラ追跡 7施設
		public static int[][] softLabels_ = {
			new int[] { 4, 7 }, new int[] { 0, 9 }, new int[] { 4, 7 }, new int[] { 4, 7 },
			new int[] { 4, 7 }, new int[] { 4, 7 }, new int[] { 4, 2 }, new int[] { 4, 2 },
		};
		// ソフトキーの場所をタップしたときのタッチ値 (| softLabels_ の番号)
		const int TOUCH_SOFT = 0x30000;
		// ポップアップの文 (番号ごと、<0> は AddPopupMessage の文字; null はその文字だけ)
		static readonly string[] POPUP_STR = {
			null, null, "<0>を手に入れました", null, null, null, "街イベント「<0>」が開けます", null,
			null, null, "<0>を手に入れました", "<0>を手に入れました", "街の人気が上がりました", null, "討伐クエストが届きました", "「<0>」に出発しました",
			"お店に商品が入荷しました", "お店に新商品が入荷しました", "新しい施設が売りに出されました", "住む家を探している冒険者がいます", "街に住みたい冒険者がいます", "勲章を手に入れました", "クエストを続けられません", "お店が増えました",
			"討伐に出発しました", "クエストを続けます", "クエストを中止しました", null, "税金<0>を受け取りました", "ボスの気配がします…", "ボスが近づいています…", "ボスが現れるようになりました",
		};

		public int state_;
		public int stateCnt_;
		public bool allDraw_;	// マップを描き直す
		public int[] cameraMoveGoalSpos = new int[2];
		public int manyAppearHumanCnt_;	// 冒険者がまとめてやってくる残りフレーム
		public int test_manyAppearHuman;
		public int enemyAppearNum_;	// 街の外にいるモンスターの数
		int[] cpos_ = new int[2];

		public GameForm() : base(FORM_ID)
		{
			ChangeState(0);
		}

		public void ChangeState(int state)
		{
			state_ = state;
			stateCnt_ = 0;
			SetSoftLabel(AppData.softLabels_[softLabels_[state][0]], AppData.softLabels_[softLabels_[state][1]]);
			apdat_.udat_.SetDispBtmBar(state == 6 || state == 7);
		}

		public void SetAllDraw()
		{
			allDraw_ = true;
		}

		// ソフトキー n が押されたか (キーか、その場所のタップ)
		bool IsPushSoft(int n)
		{
			return apdat_.IsPushSoftLabel(n) || view_.touchValue_ == (TOUCH_SOFT | n);
		}

		public override bool Update()
		{
			UserData udat = apdat_.udat_;
			udat.Update();
			udat.Update_date();
			udat.Update_effectBtmBar();
			apdat_.UpdateEffect();
			apdat_.UpdatePopupMessage();
			stateCnt_++;
			Camera camera = apdat_.camera;
			// 6 キャラを追う (街からいなくなれば終わり), 7 施設を見る
			if (state_ == 6 && (camera.subPlayer_ == null || !apdat_.humans_.Contains(camera.subPlayer_)))
			{
				camera.subPlayer_ = null;
				ChangeState(0);
			}
			else if (state_ == 6)
			{
				Camera.pos.Set(camera.subPlayer_.screen_pos_[0], camera.subPlayer_.screen_pos_[1], 0);
			}
			else if (state_ == 7 && camera.subTenant_ != null)
			{
				int[] spos = Map.MAPCHIP_SPOS[camera.subTenant_.baseAddress_[1]][camera.subTenant_.baseAddress_[0]];
				Camera.pos.Set(spos[0] + 30, spos[1] - 15, 0);
			}
			int left = softLabels_[state_][0];
			int right = softLabels_[state_][1];
			if (state_ == 1)
			{
				Update_build(left, right);
			}
			else if (state_ == 7 && IsPushTenantInfo())
			{
				OpenTenantInfo(camera.subTenant_);	// 施設情報 (GameForm.Build.cs)
			}
			else if (IsPushSoft(left))
			{
				Push(new SubForm(3));	// メイン・メニュー
			}
			else if (IsPushSoft(right))
			{
				if (right == 7)
				{
					Push(new SubForm(9));	// 情報メニュー
				}
				else
				{
					camera.subPlayer_ = null;
					camera.subTenant_ = null;
					ChangeState(0);
				}
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			UserData udat = apdat_.udat_;
			g.SetOrigin(0, 0);
			g.ClipRect(VIEW_X, VIEW_Y, VIEW_W, VIEW_H);
			Draw_map(g);
			udat.Draw(g);
			Draw_gameObjects(g);
			if (state_ == 1)
			{
				Draw_build(g);
			}
			udat.Draw_afterZSort(g);
			apdat_.DrawEffect(g);
			g.PopClip();
			udat.DrawEffectBtmBar(g, 0);
			udat.Draw_btmBarMsg(g);
			Draw_info(g);
			Draw_popup(g);
			Draw_monthWindow(g);
			if (formMan_.GetTopForm() == this)
			{
				// ソフトキー (下のバーが出ているときはその上)
				int y = udat.isDispBtmBar ? VIEW_Y + VIEW_H - 22 - 14 : VIEW_Y + VIEW_H - 14;
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				g.DrawString(softLabel_[0], VIEW_X + 2, y);
				g.DrawString(softLabel_[1], VIEW_X + VIEW_W - 2, y, Graphics.RIGHT);
				GameView.AddTouch(g, 2, VIEW_X, y - 4, 80, 18, TOUCH_SOFT | softLabels_[state_][0]);
				GameView.AddTouch(g, 2, VIEW_X + VIEW_W - 80, y - 4, 80, 18, TOUCH_SOFT | softLabels_[state_][1]);
			}
		}

		// 地面のマス (映る範囲だけ)
		void Draw_map(Graphics g)
		{
			if (apdat_.mapchip_ == null)
			{
				return;
			}
			for (int y = 0; y < Map.MAPCHIP_HNUM; y++)
			{
				for (int x = 0; x < Map.MAPCHIP_WNUM; x++)
				{
					Camera.ConvertScreenToCamera(Map.MAPCHIP_SPOS[y][x], cpos_);
					if (cpos_[0] > VIEW_X - 60 && cpos_[0] < VIEW_X + VIEW_W && cpos_[1] > VIEW_Y && cpos_[1] < VIEW_Y + VIEW_H + 30)
					{
						data.MapchipData.DrawMapchip2(g, cpos_[0] + 30, cpos_[1] - 15, apdat_.mapchip_[y][x].mapchipDataId_, 0);
					}
				}
			}
			allDraw_ = false;
		}

		// Zソートの描画待ち (AppData.InsertGameObject) を奥から描いて空にする: {type, z, a, b, c, x, y, flag, d}, obj
		void Draw_gameObjects(Graphics g)
		{
			for (int i = 0; i < apdat_.gameObjects_.Size(); i++)
			{
				object[] o = (object[])apdat_.gameObjects_.ElementAt(i);
				int[] p = (int[])o[0];
				int x = p[5], y = p[6];
				if (p[0] == 2)
				{
					UserData.dispHuman_.Draw_human(g, x, y, p[8], true);
				}
				else if (p[0] == 6)
				{
					// 絵 a の Seb b のコマ c (影、宝箱、クエストの箱、ダンジョンの建物、魔法の玉)
					apdat_.DrawSeb(g, x, y, apdat_.resCom_.seb[p[3]], apdat_.resCom_.img[p[2]], p[4]);
				}
				else if (p[0] == 11)
				{
					((MissibleObj)apdat_.missibleObjs_.ElementAt((int)o[1])).Draw_arrow(g);
				}
				else if (p[0] == UserData.PUPID_QUEST_MONSTER)
				{
					apdat_.udat_.Draw_btmCursor(g, x, y, apdat_.udat_.frame_);	// 選んでいるクエストの印
				}
				else if (p[0] == 15)
				{
					SubForm.Draw_icon(g, x, y, (int)o[1], p[2]);
				}
			}
			apdat_.gameObjects_.RemoveAllElements();
		}

		// 上の情報バー: 街の名前、日付、お金
		void Draw_info(Graphics g)
		{
			Property save = apdat_.save_;
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			g.DrawString(save.strs[0], 4, 0);
			g.DrawString((save.ints[1] + 1) + "年目 " + (save.ints[2] + 1) + "月 " + (save.ints[3] + 1) + "週", 236, 0, Graphics.RIGHT);
			g.DrawString(YEN("G", save.lngs[0]), 236, 12, Graphics.RIGHT);
			// 下のバーが出ていないときは、やってきた冒険者の知らせ
			UserData udat = apdat_.udat_;
			if (!udat.isDispBtmBar && udat.btmBarMsgList_.Size() > 0)
			{
				int[] m = (int[])udat.btmBarMsgList_.ElementAt(0);
				g.DrawString(apdat_.characterData_[m[1]].GetName() + (m[0] == 0 ? "さんがやってきました" : "さんが帰ってきました"), 120, VIEW_Y + VIEW_H - 30, Graphics.CENTER);
			}
		}

		// ポップアップ (動いている先頭の2つ): 8フレームで右から入り、wait の間止まり、8フレームで左へ出る
		void Draw_popup(Graphics g)
		{
			for (int i = 0; i < apdat_.popupMessages_.Size() && i < 2; i++)
			{
				object[] o = (object[])apdat_.popupMessages_.ElementAt(i);
				int[] p = (int[])o[1];
				if (p[1] < 0)
				{
					continue;
				}
				int dx = p[1] < 8 ? (8 - p[1]) * 30 : p[1] > 8 + p[2] ? (8 + p[2] - p[1]) * 30 : 0;
				int y = VIEW_Y + 4 + i * 22;
				string str = (p[0] < POPUP_STR.Length && POPUP_STR[p[0]] != null) ? LT(POPUP_STR[p[0]], o[0]) : (string)o[0];
				apdat_.DrawWindow3(g, 10 + dx, y, 220, 18);
				g.SetColor(SubForm.SC_WINDOW_BTM_BLACK);
				g.DrawString(str, 120 + dx, y + 3, Graphics.CENTER);
			}
		}

		// 月末の窓 (UserData.UpdateMonthWindow): 1 倒したモンスター, 2 街ポイント収入, 3 次の季節
		void Draw_monthWindow(Graphics g)
		{
			UserData udat = apdat_.udat_;
			int st = udat.monthWindowState_;
			if (st == 0)
			{
				return;
			}
			apdat_.DrawWindow(g, 180, 60, 0, (apdat_.save_.ints[2] + 1) + "月の成果");
			g.SetColor(SubForm.SC_WINDOW_BTM_BLACK);
			string s = st == 1 ? "倒したモンスター " + udat.monthDispData_[0] + "体" : st == 2 ? "街ポイント収入 " + AppData.CommaSeparate(udat.monthDispData_[1]) : "次の季節になりました";
			g.DrawString(s, 120, 128, Graphics.CENTER);
			if (st < 3 && udat.monthDispDataHighFlg_[st - 1])
			{
				g.DrawString("新記録!", 120, 144, Graphics.CENTER);
			}
			if (formMan_.GetTopForm() == this)
			{
				GameView.AddTouch(2, TouchOption.Create(2));
			}
		}

		// モンスター発生数の表示を更新する
		public void UpdateEnemyAppearData()
		{
			enemyAppearNum_ = 0;
			for (int i = 0; i < apdat_.monsterAppearAreas_.Size(); i++)
			{
				MAA maa = (MAA)apdat_.monsterAppearAreas_.ElementAt(i);
				if (maa.state_ != MAA.STATE_DISAPPEAR && maa.monsterList_ != null)
				{
					enemyAppearNum_ += maa.monsterList_.Size();
				}
			}
		}

		// 下のバーの部品: 0アイコン枠 1左の窓 2右の窓
		public void Draw_btmBarParts(Graphics g, int part, int x, int y, int w)
		{
			apdat_.DrawWindow3(g, x, y, w, 22);
		}
	}
}
