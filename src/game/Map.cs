using System;
using java.io;
using java.util;
using bririlin.unity.util;
using bririlin.unity.m3d4.util3d;
using main;
using data;

namespace game
{
	/// <summary>
	/// マップ: マス(1マス = 100)の並び、街の範囲、冒険者の出入り口、戦闘用の位置評価
	/// アドレス x は画面の右下へ、y は左下へ進む (クォータービュー、1マスは幅60高さ30)
	/// </summary>
	public class Map
	{
		public const int MAPCHIP_WNUM = 24;
		public const int MAPCHIP_HNUM = 32;
		// 半マス単位 (戦闘の移動)
		public const int MAPCHIP_WNUM2 = MAPCHIP_WNUM * 2;
		public const int MAPCHIP_HNUM2 = MAPCHIP_HNUM * 2;
		// 入口・門のマスで歩ける帯の幅 (%)
		public const int MAPCHIP_TENANT_ON_HABA = 40;
		// 1 でモンスター発生域を表示する (試験用)
		public const int DISP_ENEMYAREA = 0;

		// 街の広さ (UserData.townAddressIndex) ごとの範囲 {{左x, 下y}, {右x, 上y}}。外周は柵で、下の辺に門がある
		public static readonly int[][][] TOWN_ADDRESS = {
			new int[][] { new int[] { 7, 13 }, new int[] { 16, 4 } },
			new int[][] { new int[] { 5, 16 }, new int[] { 18, 4 } },
			new int[][] { new int[] { 3, 19 }, new int[] { 20, 4 } },
		};
		// クエストやモンスターが出る街の外の範囲 {{左x, 下y}, {右x, 上y}}
		public static readonly int[][][] MONSTERAPPEAR_ADDRESS = {
			new int[][] { new int[] { 1, 30 }, new int[] { 22, 22 } },
		};
		// 街の門 {左の門のx, y, 扉の番号}。y は TOWN_ADDRESS の下の辺
		public static Vector doorPosList = new Vector();
		// 各マスの絵の基準 (左下) のスクリーン座標 [y][x]{x, y}。マスの中心は (+30, -15)
		public static int[][][] MAPCHIP_SPOS;

		static Map()
		{
			doorPosList.AddElement(new int[] { 11, TOWN_ADDRESS[0][0][1], 0 });
			MAPCHIP_SPOS = JTool.MakeArray<int[][][]>(new int[] { MAPCHIP_HNUM, MAPCHIP_WNUM, 2 });
			Vector3D v = new Vector3D();
			for (int y = 0; y < MAPCHIP_HNUM; y++) {
				for (int x = 0; x < MAPCHIP_WNUM; x++) {
					GetGlobalPosFromAddress(x, y, v);
					Camera.ConvertGlobalToScreen(v, MAPCHIP_SPOS[y][x]);
					MAPCHIP_SPOS[y][x][0] -= 30;
					MAPCHIP_SPOS[y][x][1] += 15;
				}
			}
		}

		// 冒険者が現れて帰っていくマス (街の入口)
		public int[][] appearPoint_ = { new int[] { 11, 2 }, new int[] { 12, 2 } };
		// 半マスごとの位置評価 (0-100、高いほど立ちやすい) [y][x]: 冒険者用、モンスター用
		public int[][] mapEva_ = JTool.MakeArray<int[][]>(new int[] { MAPCHIP_HNUM2, MAPCHIP_WNUM2 });
		public int[][] mapEva_enemy = JTool.MakeArray<int[][]>(new int[] { MAPCHIP_HNUM2, MAPCHIP_WNUM2 });

		public static bool IsInMap(int x, int y)
		{
			return x >= 0 && x < MAPCHIP_WNUM && y >= 0 && y < MAPCHIP_HNUM;
		}

		public bool InMap(int[] address)
		{
			return IsInMap(address[0], address[1]);
		}

		// 街の中 (柵の内側)
		public static bool IsInTown(int x, int y)
		{
			int[][] t = TOWN_ADDRESS[UserData.townAddressIndex];
			return x > t[0][0] && x < t[1][0] && y > t[1][1] && y < t[0][1];
		}

		// 街の柵の上か内側
		public static bool IsInTownFence(int x, int y)
		{
			int[][] t = TOWN_ADDRESS[UserData.townAddressIndex];
			return x >= t[0][0] && x <= t[1][0] && y >= t[1][1] && y <= t[0][1];
		}

		// マスの中心の座標
		public static void GetGlobalPosFromAddress(int x, int y, Vector3D pos)
		{
			pos.Set(x * 100 + 50, 0, y * 100 + 50);
		}

		public static void GetGlobalPosFromAddress(int[] address, Vector3D pos)
		{
			GetGlobalPosFromAddress(address[0], address[1], pos);
		}

		// 半マスの中心の座標
		public static void GetGlobalPosFromAddress2(int x, int y, Vector3D pos)
		{
			pos.Set(x * 50 + 25, 0, y * 50 + 25);
		}

		// 位置評価を作り直す: 歩けるマスは 100、モンスターは街の柵の内側に入らない
		public void Update_mapEva()
		{
			Mapchip[][] mc = AppData.GetInstance().mapchip_;
			if (mc == null) {
				return;
			}
			for (int y = 0; y < MAPCHIP_HNUM2; y++) {
				for (int x = 0; x < MAPCHIP_WNUM2; x++) {
					int r = mc[y / 2][x / 2].routeState_;
					int eva = (r == Mapchip.ROUTESTATE_ROAD || r == Mapchip.ROUTESTATE_PLAIN || r == Mapchip.ROUTESTATE_PASS) ? 100 : 0;
					mapEva_[y][x] = eva;
					mapEva_enemy[y][x] = IsInTownFence(x / 2, y / 2) ? 0 : eva;
				}
			}
		}

		// 施設のないマスの絵を地形 (道・草地・海) に合わせる
		public void UpdateMapchipId()
		{
			AppData apdat = AppData.GetInstance();
			for (int y = 0; y < MAPCHIP_HNUM; y++) {
				for (int x = 0; x < MAPCHIP_WNUM; x++) {
					Mapchip m = apdat.mapchip_[y][x];
					if (m.GetTenant() == null) {
						m.mapchipDataId_ = apdat.tenantData_[m.tenantDataId_].mapchipDataId_;
					}
				}
			}
		}

		// 道のつながり: 上下左右 (y-1, x+1, y+1, x-1) に通れるマスがあれば 1, 2, 4, 8
		public void Update_roadCompletion()
		{
			Mapchip[][] mc = AppData.GetInstance().mapchip_;
			for (int y = 0; y < MAPCHIP_HNUM; y++) {
				for (int x = 0; x < MAPCHIP_WNUM; x++) {
					Mapchip m = mc[y][x];
					m.mapchipRoadCompletion_ = 0;
					if (m.state_ != Mapchip.STATE_ROAD) {
						continue;
					}
					for (int i = 0; i < 4; i++) {
						int ax = x + (i == 1 ? 1 : i == 3 ? -1 : 0);
						int ay = y + (i == 0 ? -1 : i == 2 ? 1 : 0);
						if (IsInMap(ax, ay) && (mc[ay][ax].routeState_ == Mapchip.ROUTESTATE_ROAD || mc[ay][ax].routeState_ == Mapchip.ROUTESTATE_PASS)) {
							m.mapchipRoadCompletion_ |= 1 << i;
						}
					}
				}
			}
		}

		// 新しい街: 一面の草地に街の柵、下の辺の門 (doorPosList)、上の入口 (appearPoint_、冒険者が現れて帰っていく)、
		// 入口から柵の切れ目を通って門の前までの大通りと、街の真ん中を横切る通り
		public void NewGame()
		{
			AppData apdat = AppData.GetInstance();
			int[][] t = TOWN_ADDRESS[UserData.townAddressIndex];
			int[] door = (int[])doorPosList.ElementAt(0);
			Mapchip[][] mc = new Mapchip[MAPCHIP_HNUM][];
			apdat.mapchip_ = mc;
			for (int y = 0; y < MAPCHIP_HNUM; y++) {
				mc[y] = new Mapchip[MAPCHIP_WNUM];
				for (int x = 0; x < MAPCHIP_WNUM; x++) {
					mc[y][x] = new Mapchip(x, y);
					mc[y][x].BuildRoad(TenantData.tenantData_plain.id_);
				}
			}
			// 柵: 0 横 (上下の辺), 1 縦 (左右の辺), 2 角
			for (int y = t[1][1]; y <= t[0][1]; y++) {
				for (int x = t[0][0]; x <= t[1][0]; x++) {
					bool side = x == t[0][0] || x == t[1][0], end = y == t[0][1] || y == t[1][1];
					if ((side || end) && !(y == t[1][1] && x == door[0])) {
						mc[y][x].SetFenceData(side && end ? 2 : side ? 1 : 0);
					}
				}
			}
			for (int i = 0; i < appearPoint_.Length; i++) {
				TenantData.Build(appearPoint_[i], TenantData.tenantData_entranceLeft.id_ + UserData.townAddressIndex * 2 + i, 0, true, false);
			}
			for (int i = 0; i < 2; i++) {
				int[] address = { door[0] + i, t[0][1] };
				TenantData.Build(address, TenantData.tenantData_gateLeft.id_ + i, 0, false, false);
				mc[address[1]][address[0]].SetDoorData(door[2] + i);
			}
			int road = TenantData.tenantData_road.id_;
			for (int i = 0; i < appearPoint_.Length; i++) {
				mc[appearPoint_[i][1] + 1][appearPoint_[i][0]].BuildRoad(road);
			}
			for (int y = appearPoint_[0][1] + 1; y < t[0][1]; y++) {
				mc[y][door[0]].BuildRoad(road);
			}
			for (int x = t[0][0] + 1; x < t[1][0]; x++) {
				mc[(t[0][1] + t[1][1]) / 2][x].BuildRoad(road);
			}
			UpdateMapchipId();
			Update_roadCompletion();
			Update_mapEva();
		}

		// 街を一回り広げる: 今の柵と門を取り払い、広い範囲に柵・門・入口 (広さごとの絵) を建て直して、大通りを新しい門までのばす
		public void SetNestTownExtend()
		{
			if (UserData.townAddressIndex >= TOWN_ADDRESS.Length - 1) {
				return;
			}
			AppData apdat = AppData.GetInstance();
			Mapchip[][] mc = apdat.mapchip_;
			int[][] t = TOWN_ADDRESS[UserData.townAddressIndex];
			int[] door = (int[])doorPosList.ElementAt(0);
			for (int i = 0; i < 2; i++) {
				TenantData.DestructTenant(new int[] { door[0] + i, t[0][1] }, false);
			}
			for (int y = t[1][1]; y <= t[0][1]; y++) {
				for (int x = t[0][0]; x <= t[1][0]; x++) {
					if (mc[y][x].state_ == Mapchip.STATE_FENCE) {
						mc[y][x].DestructRoad();
						mc[y][x].Init();
					}
				}
			}
			UserData.townAddressIndex++;
			int[][] t2 = TOWN_ADDRESS[UserData.townAddressIndex];
			for (int y = t2[1][1]; y <= t2[0][1]; y++) {
				for (int x = t2[0][0]; x <= t2[1][0]; x++) {
					bool side = x == t2[0][0] || x == t2[1][0], end = y == t2[0][1] || y == t2[1][1];
					if ((side || end) && !(y == t2[1][1] && x == door[0]) && mc[y][x].GetTenant() == null) {
						mc[y][x].SetFenceData(side && end ? 2 : side ? 1 : 0);
					}
				}
			}
			for (int i = 0; i < 2; i++) {
				int[] address = { door[0] + i, t2[0][1] };
				TenantData.DestructTenant(address, false);
				TenantData.Build(address, TenantData.tenantData_gateLeft.id_ + i, 0, false, false);
				mc[address[1]][address[0]].SetDoorData(door[2] + i);
				TenantData.DestructTenant(appearPoint_[i], false);
				TenantData.Build(appearPoint_[i], TenantData.tenantData_entranceLeft.id_ + UserData.townAddressIndex * 2 + i, 0, true, false);
			}
			for (int y = t[0][1]; y < t2[0][1]; y++) {
				mc[y][door[0]].BuildRoad(TenantData.tenantData_road.id_);
			}
			UpdateMapchipId();
			Update_roadCompletion();
			Update_mapEva();
			if (apdat.frmGame_ != null) {
				apdat.frmGame_.SetAllDraw();
			}
		}

		// セーブ: 施設 (数; x, y, 施設データID, 反転) と道 (数; x, y, 施設データID)
		public void Serialize(OutputStream os)
		{
			AppData apdat = AppData.GetInstance();
			Vector list = UserData.GetInstance().tenantList_;
			StreamUtil.WriteInt(os, list.Size());
			for (int i = 0; i < list.Size(); i++) {
				Tenant t = (Tenant)list.ElementAt(i);
				StreamUtil.WriteShort(os, (short)t.baseAddress_[0]);
				StreamUtil.WriteShort(os, (short)t.baseAddress_[1]);
				StreamUtil.WriteShort(os, (short)t.tenantDataId_);
				StreamUtil.WriteShort(os, (short)t.inversion_);
			}
			Vector roads = new Vector();
			for (int y = 0; y < MAPCHIP_HNUM; y++) {
				for (int x = 0; x < MAPCHIP_WNUM; x++) {
					if (apdat.mapchip_[y][x].state_ == Mapchip.STATE_ROAD) {
						roads.AddElement(apdat.mapchip_[y][x]);
					}
				}
			}
			StreamUtil.WriteInt(os, roads.Size());
			for (int i = 0; i < roads.Size(); i++) {
				Mapchip m = (Mapchip)roads.ElementAt(i);
				StreamUtil.WriteShort(os, (short)m.address_[0]);
				StreamUtil.WriteShort(os, (short)m.address_[1]);
				StreamUtil.WriteShort(os, (short)m.tenantDataId_);
			}
		}

		// ロード: 新規ゲームで建った施設を取り壊し、セーブした施設と道を建て直す (施設の状態は AppData が後で読む)
		public void Deserialize(InputStream stream)
		{
			AppData apdat = AppData.GetInstance();
			// 広げた街: 新規ゲームの柵と門から同じだけ広げる
			int townIndex = UserData.townAddressIndex;
			UserData.townAddressIndex = 0;
			for (int i = 0; i < townIndex; i++) {
				SetNestTownExtend();
			}
			Vector list = UserData.GetInstance().tenantList_;
			for (int i = list.Size() - 1; i >= 0; i--) {
				data.TenantData.DestructTenant(((Tenant)list.ElementAt(i)).baseAddress_, false);
			}
			int tenantNum = StreamUtil.ReadInt(stream);
			for (int i = 0; i < tenantNum; i++) {
				int[] address = { StreamUtil.ReadShort(stream), StreamUtil.ReadShort(stream) };
				int id = StreamUtil.ReadShort(stream);
				int inversion = StreamUtil.ReadShort(stream);
				data.TenantData.Build(address, id, inversion, true, false);
			}
			int roadNum = StreamUtil.ReadInt(stream);
			for (int i = 0; i < roadNum; i++) {
				int x = StreamUtil.ReadShort(stream);
				int y = StreamUtil.ReadShort(stream);
				apdat.mapchip_[y][x].BuildRoad(StreamUtil.ReadShort(stream));
			}
			UpdateMapchipId();
			Update_roadCompletion();
		}
	}
}
