using bririlin.unity.io;
using bririlin.unity.ui;
using bririlin.unity.surface;
using game;
using main;
using surface;
using bririlin.unity.util;
using bririlin.unity.m3d4.util3d;
using data;
using java.lang;
using java.util;

namespace form
{
	// 街の画面 (apdat_.frmGame_)
	public class GameForm : MyFormBase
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
			// 6 キャラを追う (街からいなくなれば終わり), 7 施設を見る (なくなれば終わり: 住宅が入居でマイホームに建て替わったときなど)
			if (state_ == 6 && (camera.subPlayer_ == null || !apdat_.humans_.Contains(camera.subPlayer_)) || state_ == 7 && !udat.tenantList_.Contains(camera.subTenant_))
			{
				camera.subPlayer_ = null;
				camera.subTenant_ = null;
				ChangeState(0);
			}
			else if (state_ == 6)
			{
				Camera.pos.Set(camera.subPlayer_.screen_pos_[0], camera.subPlayer_.screen_pos_[1], 0);
			}
			else if (state_ == 7)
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
				OpenTenantInfo(camera.subTenant_);	// 施設情報
			}
			else if (apdat_.IsPushSoftLabel(left))
			{
				Push(new SubForm(3));	// メイン・メニュー
			}
			else if (apdat_.IsPushSoftLabel(right))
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
			// ソフトキー: 下のバーが出ていればその上、ただし画面が重なっていれば一番下 (その画面の行にかからない)
			DrawSoftLabels(g, udat.isDispBtmBar && formMan_.GetTopForm() == this ? VIEW_Y + VIEW_H - 22 - 14 : VIEW_Y + VIEW_H - 14);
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
				else if (p[0] == 14)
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

		// ---- 建設モード (state 1): TenantData.tbMode_ 0 施設, 1 道, 3 撤去, 6 移動する施設を選ぶ, 7 移動先を選ぶ ----
		// マスのタップ (| y << 8 | x)
		const int TOUCH_CELL = 0x50000;

		int[] buildCursor_ = new int[2];
		string buildMsg_;
		int buildMsgCnt_;
		Tenant moveTenant_;

		// 建設モードの1フレーム (left, right: ソフトキー)
		void Update_build(int left, int right)
		{
			int mode = TenantData.tbMode_;
			if (buildMsgCnt_ > 0)
			{
				buildMsgCnt_--;
			}
			int x = buildCursor_[0], y = buildCursor_[1];
			// キー: 左右で x、上下で y が1マス動く
			x += (canvas_.CheckKeyRepeat(CM.KEY_RIGHT) ? 1 : 0) - (canvas_.CheckKeyRepeat(CM.KEY_LEFT) ? 1 : 0);
			y += (canvas_.CheckKeyRepeat(CM.KEY_DOWN) ? 1 : 0) - (canvas_.CheckKeyRepeat(CM.KEY_UP) ? 1 : 0);
			int t = view_.touchValue_;
			bool tap = (t & ~0xFFFF) == TOUCH_CELL;
			if (tap)
			{
				x = t & 0xFF;
				y = (t >> 8) & 0xFF;
			}
			if (Map.IsInTownFence(x, y))
			{
				SetBuildCursor(x, y);
			}
			if (apdat_.IsPushSoftLabel(right))
			{
				moveTenant_ = null;
				ChangeState(0);
			}
			else if (apdat_.IsPushSoftLabel(left) || canvas_.CheckKeyPulse(CM.KEY_OK) || (tap && mode == 1))
			{
				Build_exec(mode);
			}
		}

		void SetBuildCursor(int x, int y)
		{
			buildCursor_[0] = x;
			buildCursor_[1] = y;
			int[] spos = Map.MAPCHIP_SPOS[y][x];
			Camera.pos.Set(spos[0] + 30, spos[1] - 15, 0);
		}

		// カーソルの場所で建てる・壊す・動かす
		void Build_exec(int mode)
		{
			Mapchip mc = apdat_.mapchip_[buildCursor_[1]][buildCursor_[0]];
			int cost = mode == 0 ? apdat_.tenantData_[TenantData.tenantBuildId].GetBuildCost() : mode == 1 ? TenantData.tenantData_road.GetBuildCost() : mode == 7 ? SubForm.BUILD_MOVE_COST : 0;
			if (mode == 6)
			{
				if (ChBuild(buildCursor_, mode, true))
				{
					moveTenant_ = mc.GetTenant();
					TenantData.tenantBuildId = moveTenant_.tenantDataId_;
					TenantData.tenantBuildInversion = moveTenant_.inversion_;
					TenantData.ChangeTBMode(7);
				}
				return;
			}
			if (!ChBuildTenant(buildCursor_, mode, true))
			{
				return;
			}
			if (!apdat_.ChPayMoney(cost))
			{
				apdat_.ExecEvent(11);
				return;
			}
			apdat_.SubMoney(cost, 3);	// 建設
			int[] address = { buildCursor_[0], buildCursor_[1] };
			if (mode == 0)
			{
				TenantData.Build(address, TenantData.tenantBuildId, TenantData.tenantBuildInversion, true, true);
				ChangeState(0);
			}
			else if (mode == 1)
			{
				mc.BuildRoad(TenantData.tenantData_road.id_);
			}
			else if (mode == 3 && mc.GetTenant() != null)
			{
				TenantData.DestructTenant(address, true);
			}
			else if (mode == 3)
			{
				mc.DestructRoad();
			}
			else if (mode == 7)
			{
				TenantData.MoveTenant(moveTenant_, address);
				moveTenant_ = null;
				ChangeState(0);
			}
			apdat_.map_.UpdateMapchipId();
			apdat_.map_.Update_roadCompletion();
			apdat_.map_.Update_mapEva();
			TenantData.UpdateTenantAroundBonus(true);
			RouteSearch.GetInstance().SetTenantRoute();
		}

		// 施設の形のマスすべてに ChBuild (施設を建てる・動かすとき)
		bool ChBuildTenant(int[] address, int mode, bool msg)
		{
			if (mode != 0 && mode != 7)
			{
				return ChBuild(address, mode, msg);
			}
			int[][] cells = TenantData.SETMAPCHIP_ADDRESS[apdat_.tenantData_[TenantData.tenantBuildId].mapchipPattern_][TenantData.tenantBuildInversion];
			for (int i = 0; i < cells.Length; i++)
			{
				if (!ChBuild(new int[] { address[0] + cells[i][0], address[1] + cells[i][1] }, mode, msg))
				{
					return false;
				}
			}
			return true;
		}

		// 建設モードのカーソル、建てる物と知らせ、マスのタッチ
		void Draw_build(Graphics g)
		{
			if (stateCnt_ == 0)
			{
				// 入ったとき: 画面の真ん中のマスから (街の中へ寄せる)
				Vector3D v = new Vector3D();
				int[] address = new int[2];
				Camera.ConvertScreenToGlobal(Camera.pos, v);
				Camera.ConvertGlobalToAddress(v, address);
				int[][] town = Map.TOWN_ADDRESS[UserData.townAddressIndex];
				SetBuildCursor(AppData.Clamp(address[0], town[0][0] + 1, town[1][0] - 1), AppData.Clamp(address[1], town[1][1] + 1, town[0][1] - 1));
				buildMsgCnt_ = 0;
			}
			int mode = TenantData.tbMode_;
			int[] cpos = new int[2];
			int[][] cells = (mode == 0 || mode == 7) ? TenantData.SETMAPCHIP_ADDRESS[apdat_.tenantData_[TenantData.tenantBuildId].mapchipPattern_][TenantData.tenantBuildInversion] : TenantData.SETMAPCHIP_ADDRESS[0][0];
			bool ok = mode == 6 ? ChBuild(buildCursor_, mode, false) : ChBuildTenant(buildCursor_, mode, false);
			g.SetColor(ok ? SubForm.SC_WINDOW_BLUE : SubForm.SC_WINDOW_RED);
			for (int i = cells.Length - 1; i >= 0; i--)
			{
				int x = buildCursor_[0] + cells[i][0], y = buildCursor_[1] + cells[i][1];
				if (!Map.IsInMap(x, y))
				{
					continue;
				}
				Camera.ConvertScreenToCamera(Map.MAPCHIP_SPOS[y][x], cpos);
				g.DrawRect(cpos[0] + 15, cpos[1] - 22, 30, 15);
			}
			if (mode == 0 || mode == 7)
			{
				Camera.ConvertScreenToCamera(Map.MAPCHIP_SPOS[buildCursor_[1]][buildCursor_[0]], cpos);
				MapchipData.DrawMapchip2(g, cpos[0] + 30, cpos[1] - 15, apdat_.tenantData_[TenantData.tenantBuildId].mapchipDataId_, 0);
			}
			// 上の窓: 何をするか、できないわけ
			string s = mode == 0 ? apdat_.tenantData_[TenantData.tenantBuildId].name_ + " " + YEN("G", apdat_.tenantData_[TenantData.tenantBuildId].GetBuildCost())
				: mode == 1 ? TenantData.tenantData_road.name_ + " " + YEN("G", TenantData.tenantData_road.GetBuildCost())
				: mode == 3 ? "撤去する物を選んでください" : mode == 6 ? "移動する施設を選んでください" : "移動先を選んでください " + YEN("G", SubForm.BUILD_MOVE_COST);
			apdat_.DrawWindow3(g, 10, VIEW_Y + 4, 220, buildMsgCnt_ > 0 ? 34 : 18);
			g.SetColor(SubForm.SC_WINDOW_BTM_BLACK);
			g.DrawString(s, 120, VIEW_Y + 7, Graphics.CENTER);
			if (buildMsgCnt_ > 0)
			{
				g.SetColor(SubForm.SC_WINDOW_RED);
				g.DrawString(buildMsg_, 120, VIEW_Y + 23, Graphics.CENTER);
			}
			if (formMan_.GetTopForm() != this)
			{
				return;
			}
			// マスのタッチ: 中心から幅60高さ15 (隙間なく並ぶ)
			for (int y = 0; y < Map.MAPCHIP_HNUM; y++)
			{
				for (int x = 0; x < Map.MAPCHIP_WNUM; x++)
				{
					if (Map.IsInTownFence(x, y))
					{
						Camera.ConvertScreenToCamera(Map.MAPCHIP_SPOS[y][x], cpos);
						GameView.AddTouch(g, 2, cpos[0], cpos[1] - 22, 60, 15, TOUCH_CELL | (y << 8) | x);
					}
				}
			}
		}

		// address のマスで mode のことができるか: 0 施設, 1 道, 7 移動先 (街の中の空いた草地); 3 撤去 (施設か道), 6 移動 (施設)
		// msg: できないわけを出す
		public bool ChBuild(int[] address, int mode, bool msg)
		{
			string reason = null;
			Mapchip mc = Map.IsInMap(address[0], address[1]) ? apdat_.mapchip_[address[1]][address[0]] : null;
			Tenant t = mc == null ? null : mc.GetTenant();
			if (mc == null || !Map.IsInTown(address[0], address[1]))
			{
				reason = "街の中を選んでください";
			}
			else if (mode == 3 || mode == 6)
			{
				int type = t == null ? 0 : t.GetTenantData().type_;
				if (t == null && (mode == 6 || mc.state_ != Mapchip.STATE_ROAD))
				{
					reason = "ここには何もありません";
				}
				else if (t != null && type != 2 && type != 3 && type != 8 && type != 13)
				{
					reason = LT("<0>は動かせません", t.GetTenantData().name_);
				}
			}
			else if (t != null && t != moveTenant_)
			{
				reason = LT("<0>があります", t.GetTenantData().name_);
			}
			else if (t == null && mc.state_ == Mapchip.STATE_ROAD)
			{
				reason = "道があります";
			}
			else if (t == null && mc.state_ != Mapchip.STATE_PLAIN)
			{
				reason = "ここには建てられません";
			}
			if (reason != null && msg)
			{
				buildMsg_ = reason;
				buildMsgCnt_ = 40;
			}
			return reason == null;
		}

		// 施設を見ている (state 7) ときの決定: 施設情報を開く
		bool IsPushTenantInfo()
		{
			return canvas_.CheckKeyPulse(CM.KEY_OK) && apdat_.camera.subTenant_ != null;
		}

		// 施設情報 (レベルが上がっていれば、その知らせを先に)
		public void OpenTenantInfo(Tenant tenant)
		{
			SubForm info = new SubForm(SubForm.TYPE_TENANT_INFO);
			info.tenant_ = tenant;
			info.tenantData_ = tenant.GetTenantData();
			Push(info);
			if (info.tenantData_.isLvUp_)
			{
				SubForm lvup = new SubForm(SubForm.TYPE_TENANT_LVUP_ANIME);
				lvup.tenant_ = tenant;
				lvup.tenantData_ = info.tenantData_;
				info.Push(lvup);
			}
		}

		// ---- クエストの出発 ----
		// 一覧の select 番目のクエストに、前に集めた (募集費用を払った) 一行で出発する; 一行がいなければ出発しない
		public void StartDungeonStart(int select)
		{
			UserData udat = apdat_.udat_;
			if (select < 0 || select >= apdat_.quests_.Size() || udat.IsSelectQuest())
			{
				return;
			}
			Quest quest = (Quest)apdat_.quests_.ElementAt(select);
			for (int i = udat.joinQuestList_.Size() - 1; i >= 0; i--)
			{
				if (apdat_.characterData_[((JInteger)udat.joinQuestList_.ElementAt(i)).IntValue()].state_ == 0)
				{
					udat.joinQuestList_.RemoveElementAt(i);
				}
			}
			if (udat.joinQuestList_.Size() == 0)
			{
				apdat_.AddPopupMessage(UserData.PUPID_QUEST_CONTINUE_NOT);
				return;
			}
			udat.SetSelectQuest(quest);
			Tenant dungeon = quest.GetDungeon();
			if (dungeon != null)
			{
				dungeon.ChangeState(Tenant.STATE_NORMAL);
			}
			for (int i = 0; i < apdat_.characterData_.Length; i++)
			{
				apdat_.characterData_[i].flag_ = BitUtil.Off(apdat_.characterData_[i].flag_, 2);
			}
			for (int i = 0; i < udat.joinQuestList_.Size(); i++)
			{
				CharacterData cd = apdat_.characterData_[((JInteger)udat.joinQuestList_.ElementAt(i)).IntValue()];
				cd.InitQuestParam();
				cd.comeBackMonth_ = 0;
				cd.flag_ = BitUtil.On(cd.flag_, 2);
			}
			apdat_.AddPopupMessage(dungeon != null ? UserData.PUPID_QUEST_START : UserData.PUPID_QUEST_MONSTER_START, quest.GetQuestData().GetName());
			udat.questActWeekNum_ = 0;
			ChangeState(0);
		}
	}
}
