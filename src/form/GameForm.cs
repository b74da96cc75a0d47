using bririlin.unity.ui;
using game;
using main;

namespace form
{
	// 街の画面 (apdat_.frmGame_); 画面の Update/Draw は次の段階で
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

		public int state_;
		public int stateCnt_;
		public bool allDraw_;	// マップを描き直す
		public int[] cameraMoveGoalSpos = new int[2];
		public int manyAppearHumanCnt_;	// 冒険者がまとめてやってくる残りフレーム
		public int test_manyAppearHuman;
		public int enemyAppearNum_;	// 街の外にいるモンスターの数

		public GameForm() : base(FORM_ID)
		{
		}

		public void ChangeState(int state)
		{
			state_ = state;
			stateCnt_ = 0;
		}

		public void SetAllDraw()
		{
			allDraw_ = true;
		}

		// address のマスに建てられるか (街の中で施設がない)
		public bool ChBuild(int[] address, int mode, bool msg)
		{
			return Map.IsInTown(address[0], address[1]) && apdat_.mapchip_[address[1]][address[0]].GetTenant() == null;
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

		public void StartDungeonStart(int select)
		{
			throw new System.NotImplementedException("StartDungeonStart");
		}

		// 下のバーの部品: 0アイコン枠 1左の窓 2右の窓
		public void Draw_btmBarParts(Graphics g, int part, int x, int y, int w)
		{
			apdat_.DrawWindow3(g, x, y, w, 22);
		}
	}
}
