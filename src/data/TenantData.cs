using java.io;
using java.lang;
using java.util;
using bririlin.unity.util;
using game;
using main;

namespace data
{
	/// <summary>
	/// 施設 (テナント) のデータ
	/// </summary>
	public class TenantData
	{
		// 形ごとの占有マス [形][反転][マス]{x, y}: 0 は 1 マス, 1 は 2 マス (反転で伸びる向きが変わる), 2 は 2x2。先頭が基準のマス
		public static readonly int[][][][] SETMAPCHIP_ADDRESS = {
			new int[][][] { new int[][] { new int[] { 0, 0 } }, new int[][] { new int[] { 0, 0 } } },
			new int[][][] { new int[][] { new int[] { 0, 0 }, new int[] { -1, 0 } }, new int[][] { new int[] { 0, 0 }, new int[] { 0, -1 } } },
			new int[][][] {
				new int[][] { new int[] { 0, 0 }, new int[] { -1, 0 }, new int[] { 0, -1 }, new int[] { -1, -1 } },
				new int[][] { new int[] { 0, 0 }, new int[] { -1, 0 }, new int[] { 0, -1 }, new int[] { -1, -1 } },
			},
		};
		public const int INN_RECOVERTIME = 60;
		const int LV_MAX = 5;
		public static readonly string[] TENANTITEM_NAME = { "価格", "品質", "魅力" };
		// 施設強化・レベルアップの前後の値 [0 前, 1 後][TENANTITEM_NAME]
		public static int[][] tenantItemParam = { new int[3], new int[3] };
		public static TenantData tenantData_road, tenantData_plain, tenantData_sea, tenantData_cannon, tenantData_gateLeft, tenantData_entranceLeft;
		public static Vector tenantData_dungeons, tenantData_myhomes;
		// 建築モード (GameForm が使う) と建てる施設
		public static int tbMode_, tenantBuildId, tenantBuildInversion;

		public int id_;
		public string name_;
		public int icon_;
		public int type_;				// 1 ダンジョン, 2 飾り, 3 店, 4 入口, 5 門, 6 道, 7 草地, 8 仕掛け, 10 海, 11 背景, 12 マイホーム, 13 住宅
		public int role_;				// 1 店, 2 宿屋, 3 家・出口, 4 門, 5 ダンジョン, 6 大砲, 7 闘技場
		public int distinctionIndex_;	// 1 武器屋, 3 大砲, 4 防具屋, 5 装飾品屋, 6 住宅
		public int mapchipPattern_;		// SETMAPCHIP_ADDRESS の形
		public int mapchipIndex_;		// 門・入口の向き 2 左, 3 右
		public int mapchipDataId_;
		public int buildTime_;			// フレーム
		public int flag_;				// 4 建物, 256..32768 初めて建てたときのイベント, 524288 大きなダンジョン
		public int[] tenantParam_;		// {価格, 品質, 魅力 (客の集まりやすさ), 維持費}
		public int[] effectAroundTenantValue_;	// 周囲の施設へのボーナス: 飾り {価格, 品質}, ほか {魅力, 0}
		public int[] effectTUseType_, effectTUseValue_;	// 利用した冒険者の能力 (BP 番号) と上がり具合 (星)
		public int buyCost_;			// 購入の街ポイント
		public int sellTownRank_;		// 売りに出る街ランク, -1 売らない
		public int state_;				// 0 未入手, 2 建築できる
		public int lv_;
		public int tenantUserNum_;		// 延べ利用者数
		public int haveNum_;			// マイホーム: 建てていない家の数
		public int tenantNum_;
		public bool isLvUp_, isResident_, new_, isShopSee;
		int buildCost_, initState_;

		public TenantData(int id, string name, int type, int role, int distinctionIndex, int mapchipPattern, int mapchipIndex, int mapchipDataId,
			int buildTime, int flag, int[] tenantParam, int[] effectAround, int buildCost, int buyCost, int sellTownRank, int state, int tUseType, int tUseValue)
		{
			id_ = id;
			name_ = name;
			icon_ = id;
			type_ = type;
			role_ = role;
			distinctionIndex_ = distinctionIndex;
			mapchipPattern_ = mapchipPattern;
			mapchipIndex_ = mapchipIndex;
			mapchipDataId_ = mapchipDataId;
			buildTime_ = buildTime;
			flag_ = flag;
			tenantParam_ = tenantParam;
			effectAroundTenantValue_ = effectAround;
			buildCost_ = buildCost;
			buyCost_ = buyCost;
			sellTownRank_ = sellTownRank;
			initState_ = state;
			effectTUseType_ = tUseType < 0 ? new int[0] : new int[] { tUseType };
			effectTUseValue_ = tUseType < 0 ? new int[0] : new int[] { tUseValue };
			NewGame();
		}

		// 全施設を新規ゲームの状態で作る
		// 門は左右の順、入口は街の広さ (UserData.townAddressIndex) ごとに左右の順
		public static TenantData[] CreateAll()
		{
			int[] z = { 0, 0, 0, 0 }, n = { 0, 0 };
			return new TenantData[] {
				//			   名前			type role 区別 形 向き 絵 建築 フラグ {価格, 品質, 魅力, 維持費} 周囲 建築費 街P 販売 状態 利用効果 星
				new TenantData(0, "道", 6, 0, 0, 0, 0, 1, 0, 0, z, n, 10, 0, -1, 2, -1, 0),
				new TenantData(1, "草地", 7, 0, 0, 0, 0, 0, 0, 0, z, n, 0, 0, -1, 0, -1, 0),
				new TenantData(2, "海", 10, 0, 0, 0, 0, 2, 0, 0, z, n, 0, 0, -1, 0, -1, 0),
				new TenantData(3, "武器屋", 3, 1, 1, 1, 0, 5, 200, 4 | 256, new int[] {0, 0, 30, 20}, n, 500, 0, -1, 2, -1, 0),
				new TenantData(4, "防具屋", 3, 1, 4, 1, 0, 5, 200, 4 | 512, new int[] {0, 0, 30, 20}, n, 500, 100, 1, 0, -1, 0),
				new TenantData(5, "装飾品屋", 3, 1, 5, 1, 0, 5, 200, 4, new int[] {0, 0, 30, 20}, n, 600, 150, 2, 0, -1, 0),
				new TenantData(6, "道具屋", 3, 1, 0, 1, 0, 5, 160, 4 | 1024, new int[] {50, 3, 40, 15}, n, 400, 0, -1, 2, 0, 1),
				new TenantData(7, "パン屋", 3, 1, 0, 0, 0, 4, 120, 4, new int[] {30, 2, 30, 10}, n, 300, 50, 0, 0, 1, 2),
				new TenantData(8, "宿屋", 3, 2, 2, 2, 0, 6, 240, 4 | 2048, new int[] {80, 3, 50, 30}, n, 800, 0, -1, 2, -1, 0),
				new TenantData(9, "酒場", 3, 1, 7, 1, 0, 5, 200, 4 | 4096, new int[] {60, 4, 40, 25}, new int[] {3, 0}, 700, 150, 1, 0, 2, 1),
				new TenantData(10, "大砲", 8, 6, 3, 0, 0, 11, 200, 4 | 16384, new int[] {0, 0, 20, 10}, n, 1000, 200, 2, 0, -1, 0),
				new TenantData(11, "噴水", 2, 0, 0, 0, 0, 11, 80, 4, new int[] {0, 0, 0, 5}, new int[] {10, 1}, 200, 80, 0, 0, -1, 0),
				new TenantData(12, "花壇", 2, 0, 0, 0, 0, 11, 60, 4, new int[] {0, 0, 0, 2}, new int[] {5, 2}, 100, 40, 0, 0, -1, 0),
				new TenantData(13, "マイホーム", 12, 3, 0, 0, 0, 7, 200, 0, new int[] {0, 0, 10, 0}, n, 0, 0, -1, 0, -1, 0),
				new TenantData(14, "住宅", 13, 3, 6, 1, 0, 7, 200, 4, new int[] {0, 0, 10, 10}, n, 300, 0, -1, 2, -1, 0),
				new TenantData(15, "門", 5, 4, 0, 0, 2, 8, 0, 0, z, n, 0, 0, -1, 0, -1, 0),
				new TenantData(16, "門", 5, 4, 0, 0, 3, 8, 0, 0, z, n, 0, 0, -1, 0, -1, 0),
				new TenantData(17, "街の入口", 4, 3, 0, 0, 2, 9, 0, 0, z, n, 0, 0, -1, 0, -1, 0),
				new TenantData(18, "街の入口", 4, 3, 0, 0, 3, 9, 0, 0, z, n, 0, 0, -1, 0, -1, 0),
				new TenantData(19, "街の入口", 4, 3, 0, 0, 2, 9, 0, 0, z, n, 0, 0, -1, 0, -1, 0),
				new TenantData(20, "街の入口", 4, 3, 0, 0, 3, 9, 0, 0, z, n, 0, 0, -1, 0, -1, 0),
				new TenantData(21, "街の入口", 4, 3, 0, 0, 2, 9, 0, 0, z, n, 0, 0, -1, 0, -1, 0),
				new TenantData(22, "街の入口", 4, 3, 0, 0, 3, 9, 0, 0, z, n, 0, 0, -1, 0, -1, 0),
				new TenantData(23, "洞窟", 1, 5, 0, 0, 0, 10, 0, 0, z, n, 0, 0, -1, 0, -1, 0),
				new TenantData(24, "古代遺跡", 1, 5, 0, 2, 0, 10, 0, 524288, z, n, 0, 0, -1, 0, -1, 0),
				new TenantData(25, "闘技場", 3, 7, 0, 2, 0, 5, 300, 4 | 32768, new int[] {100, 5, 60, 40}, n, 1500, 300, 3, 0, -1, 0),
				new TenantData(26, "森", 11, 0, 0, 0, 0, 12, 0, 0, z, n, 0, 0, -1, 0, -1, 0),
			};
		}

		public void NewGame()
		{
			state_ = initState_;
			lv_ = 1;
			tenantUserNum_ = 0;
			haveNum_ = 0;
			isLvUp_ = false;
			isResident_ = false;
			new_ = false;
			isShopSee = false;
		}

		public int GetBuildCost()
		{
			return buildCost_;
		}

		// 次のレベルまでの延べ利用者数
		public int GetNextLvUpNum()
		{
			return lv_ * 20;
		}

		public void AddTenantUserNum()
		{
			tenantUserNum_++;
			if (lv_ < LV_MAX && tenantUserNum_ >= GetNextLvUpNum())
			{
				isLvUp_ = true;
			}
		}

		// 施設の値 (tenantParam_ の番号): レベルごとに 1/4 ずつ上がる
		public int GetTenantParam(int param)
		{
			return tenantParam_[param] + tenantParam_[param] * (lv_ - 1) / 4;
		}

		public int GetTenantParamLimit(int param)
		{
			return tenantParam_[param] * 3;
		}

		// 施設強化 (Tenant.bonusValue_) と周囲の施設のボーナスを足した値
		public int GetTenantParamAndBonus(int param, Tenant tenant)
		{
			int v = GetTenantParam(param);
			if (tenant == null || param >= tenant.bonusValue_.Length)
			{
				return v;
			}
			v += tenant.bonusValue_[param];
			AppData apdat = AppData.GetInstance();
			for (int i = 0; i < tenant.tenantBonusList_.Size(); i++)
			{
				TenantData td = apdat.tenantData_[((int[])tenant.tenantBonusList_.ElementAt(i))[0]];
				if (td.type_ == 2 && param < 2)
				{
					v += td.effectAroundTenantValue_[param];
				}
				else if (td.type_ != 2 && param == 2)
				{
					v += td.effectAroundTenantValue_[0];
				}
			}
			return AppData.ClampMax(v, GetTenantParamLimit(param));
		}

		// 施設を建てる。regist: 施設リストに登録する, build: 建築中から始める
		public static Tenant Build(int[] address, int tenantDataId, int inversion, bool regist, bool build)
		{
			Tenant t = new Tenant();
			t.Init(tenantDataId, address);
			t.inversion_ = inversion;
			SetMapchips(t, address);
			if (regist)
			{
				UserData.GetInstance().tenantList_.AddElement(t);
			}
			if (build)
			{
				t.ChangeState(Tenant.STATE_BUILD);
			}
			return t;
		}

		// 施設の形のマスに施設を置く (address が基準のマス)
		static void SetMapchips(Tenant t, int[] address)
		{
			AppData apdat = AppData.GetInstance();
			TenantData td = apdat.tenantData_[t.tenantDataId_];
			int[][] cells = SETMAPCHIP_ADDRESS[td.mapchipPattern_][t.inversion_];
			t.baseAddress_[0] = address[0];
			t.baseAddress_[1] = address[1];
			t.mapchips_ = new Mapchip[cells.Length];
			for (int i = 0; i < cells.Length; i++)
			{
				Mapchip mc = apdat.mapchip_[address[1] + cells[i][1]][address[0] + cells[i][0]];
				mc.BuildTenant(t, t.tenantDataId_, i);
				mc.mapchipDataId_ = td.mapchipDataId_;
				mc.mapchipInversion_ = t.inversion_;
				t.mapchips_[i] = mc;
			}
		}

		// 施設を address へ動かす (施設の状態はそのまま)
		public static void MoveTenant(Tenant t, int[] address)
		{
			for (int i = 0; i < t.mapchips_.Length; i++)
			{
				t.mapchips_[i].DestructTenant(false);
			}
			SetMapchips(t, address);
		}

		// address のマスにある施設を取り壊す
		public static void DestructTenant(int[] address, bool effect)
		{
			Tenant t = AppData.GetInstance().mapchip_[address[1]][address[0]].GetTenant();
			if (t == null)
			{
				return;
			}
			for (int i = 0; i < t.mapchips_.Length; i++)
			{
				t.mapchips_[i].DestructTenant(effect);
			}
			UserData.GetInstance().tenantList_.RemoveElement(t);
		}

		// 建築完了: 施設の魅力を街の人気に加える
		public static void SetBuildTownPopular(Tenant tenant, TenantData td)
		{
			tenant.build_townPopular = td.tenantParam_[2];
			UserData.GetInstance().StockTownPopularPoint(tenant.build_townPopular);
		}

		// 街の人気で始まる街イベントを開催できるようにする
		public static void UpdateTownPopular()
		{
			AppData apdat = AppData.GetInstance();
			for (int i = 0; i < apdat.popularBonus_.Length; i++)
			{
				PopularBonus pb = apdat.popularBonus_[i];
				if (UserData.GetInstance().townPopularPoint_ < pb.termValue_)
				{
					break;
				}
				if (BitUtil.Check(pb.flag_, 4) && pb.asEventDataId_ >= 0 && apdat.asEventData_[pb.asEventDataId_].state_ == 0)
				{
					apdat.asEventData_[pb.asEventDataId_].ChangeState(1);
				}
			}
		}

		// 周囲 2 マス以内の、周囲ボーナスを持つ施設を各施設のボーナスリスト {施設データID, 施設番号} にする
		public static void UpdateTenantAroundBonus(bool effect)
		{
			Vector list = UserData.GetInstance().tenantList_;
			for (int i = 0; i < list.Size(); i++)
			{
				Tenant t = (Tenant)list.ElementAt(i);
				int before = t.tenantBonusList_.Size();
				t.tenantBonusList_.RemoveAllElements();
				for (int j = 0; j < list.Size(); j++)
				{
					Tenant t2 = (Tenant)list.ElementAt(j);
					TenantData td2 = t2.GetTenantData();
					if (t2 == t || (td2.effectAroundTenantValue_[0] == 0 && td2.effectAroundTenantValue_[1] == 0))
					{
						continue;
					}
					if (JMath.Abs(t.baseAddress_[0] - t2.baseAddress_[0]) <= 2 && JMath.Abs(t.baseAddress_[1] - t2.baseAddress_[1]) <= 2)
					{
						t.tenantBonusList_.AddElement(new int[] { td2.id_, t2.tenantUId_ });
					}
				}
				if (effect && t.tenantBonusList_.Size() > before)
				{
					t.RegistFukidashi(Tenant.TF_TYPE_UP_CHARM);
				}
			}
		}

		// 職業変更などの後、施設の値を計算し直す
		public static void UpdateAllTenantParam()
		{
			JobData.CalJobBonusTypeNum();
			UpdateTenantAroundBonus(false);
		}

		// マイホームに住人を入れる
		public static void SetMyHomeParam(Tenant tenant, CharacterData cd)
		{
			tenant.myHomeCharaDataId_ = cd.id_;
			cd.myHouse_[0] = tenant.baseAddress_[0];
			cd.myHouse_[1] = tenant.baseAddress_[1];
			cd.myHouse_[2] = 1;
			cd.flag_ = BitUtil.Off(cd.flag_, 4);
		}

		// マイホームを欲しがっている冒険者
		public static void EnumerateMyHomeChara(Vector list)
		{
			CharacterData[] cds = AppData.GetInstance().characterData_;
			for (int i = 0; i < cds.Length; i++)
			{
				if (cds[i].state_ != 0 && BitUtil.Check(cds[i].flag_, 4) && cds[i].myHouse_[2] == 0)
				{
					list.AddElement(cds[i]);
				}
			}
		}

		// 施設を入手して建てられるようにする
		public static void GetTenant(int tenantDataId)
		{
			TenantData td = AppData.GetInstance().tenantData_[tenantDataId];
			td.state_ = 2;
			td.new_ = true;
		}

		public static void ChangeTBMode(int mode)
		{
			tbMode_ = mode;
		}

		// アイテムで施設を強化する (前後の値を tenantItemParam に)
		public static void SetTenantItemParam(TenantData td, ItemData item, Tenant tenant)
		{
			for (int i = 0; i < TENANTITEM_NAME.Length; i++)
			{
				tenantItemParam[0][i] = td.GetTenantParamAndBonus(i, tenant);
				tenant.bonusValue_[i] += item.tenantItemUp_[i];
				tenantItemParam[1][i] = td.GetTenantParamAndBonus(i, tenant);
			}
		}

		// 施設のレベルアップ (前後の値を tenantItemParam に)
		public static void SetTenantLvUpParam(TenantData td, Tenant tenant)
		{
			for (int i = 0; i < TENANTITEM_NAME.Length; i++)
			{
				tenantItemParam[0][i] = td.GetTenantParamAndBonus(i, tenant);
			}
			td.lv_ = AppData.ClampMax(td.lv_ + 1, LV_MAX);
			for (int i = 0; i < TENANTITEM_NAME.Length; i++)
			{
				tenantItemParam[1][i] = td.GetTenantParamAndBonus(i, tenant);
			}
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteShort(os, (short)lv_);
			StreamUtil.WriteInt(os, tenantUserNum_);
			StreamUtil.WriteShort(os, (short)haveNum_);
			StreamUtil.WriteBoolean(os, isLvUp_);
			StreamUtil.WriteBoolean(os, new_);
		}

		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadShort(stream);
			lv_ = StreamUtil.ReadShort(stream);
			tenantUserNum_ = StreamUtil.ReadInt(stream);
			haveNum_ = StreamUtil.ReadShort(stream);
			isLvUp_ = StreamUtil.ReadBoolean(stream);
			new_ = StreamUtil.ReadBoolean(stream);
		}
	}
}
