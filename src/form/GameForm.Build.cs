using bririlin.unity.ui;
using bririlin.unity.surface;
using game;
using main;
using surface;

namespace form
{
	// 建設モード (state 1)
	public partial class GameForm
	{
		// 建設モードの1フレーム (left, right: ソフトキー)
		void Update_build(int left, int right)
		{
			if (IsPushSoft(right))
			{
				ChangeState(0);
			}
			else if (IsPushSoft(left))
			{
				throw new System.NotImplementedException("build mode");
			}
		}

		// 建設モードのカーソル
		void Draw_build(Graphics g)
		{
		}

		// address のマスに建てられるか (街の中で施設がない)
		public bool ChBuild(int[] address, int mode, bool msg)
		{
			return Map.IsInTown(address[0], address[1]) && apdat_.mapchip_[address[1]][address[0]].GetTenant() == null;
		}
	}
}
