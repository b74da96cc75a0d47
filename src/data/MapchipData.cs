using bririlin.unity.ui;
using main;

namespace data
{
	/// <summary>
	/// 地形・施設の絵 (マップチップ) のデータ
	/// </summary>
	public class MapchipData
	{
		public static MapchipData skyMapchipData;	// 空 (UserData.Setting)

		public int img_;	// resMapChip_.img の番号
		public int flag_;	// 2 空

		public MapchipData(int img, int flag)
		{
			img_ = img;
			flag_ = flag;
		}

		// 全マップチップを作る: 0 草地, 1 道, 2 海, 3 空, 4 店, 5 大きな店, 6 宿, 7 家, 8 門, 9 入口, 10 ダンジョン, 11 飾り, 12 森
		public static MapchipData[] CreateAll()
		{
			return new MapchipData[] {
				new MapchipData(0, 0), new MapchipData(1, 0), new MapchipData(2, 0), new MapchipData(3, 2), new MapchipData(4, 0),
				new MapchipData(5, 0), new MapchipData(6, 0), new MapchipData(7, 0), new MapchipData(8, 0), new MapchipData(9, 0),
				new MapchipData(10, 0), new MapchipData(11, 0), new MapchipData(12, 0),
			};
		}

		// マップチップの絵を (x, y) を中心に描く
		public static void DrawMapchip2(Graphics g, int x, int y, int mapchipDataId, int frame)
		{
			AppData apdat = AppData.GetInstance();
			Image img = apdat.resMapChip_.img[apdat.mapchipData_[mapchipDataId].img_];
			g.DrawImage(img, x - img.GetWidth() / 2, y - img.GetHeight() / 2);
		}
	}
}
