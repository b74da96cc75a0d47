using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.surface;
using bririlin.unity.m3d4.util3d;
using data;
using game;
using main;
using surface;

namespace form
{
	// 建設モード (state 1): TenantData.tbMode_ 0 施設, 1 道, 3 撤去, 6 移動する施設を選ぶ, 7 移動先を選ぶ
	public partial class GameForm
	{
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
			if (IsPushSoft(right))
			{
				moveTenant_ = null;
				ChangeState(0);
			}
			else if (IsPushSoft(left) || canvas_.CheckKeyPulse(CM.KEY_OK) || (tap && mode == 1))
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
			apdat_.map_.Update_roadCompretion();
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
				int[] a = new int[2];
				Camera.ConvertScreenToGlobal(Camera.pos, v);
				Camera.ConvertGlobalToAddress(v, a);
				int[][] town = Map.TOWN_ADDRESS[UserData.townAddressIndex];
				SetBuildCursor(AppData.Clamp(a[0], town[0][0] + 1, town[1][0] - 1), AppData.Clamp(a[1], town[1][1] + 1, town[0][1] - 1));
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
	}
}
