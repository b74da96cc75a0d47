using bririlin.unity.ui;
using bririlin.unity.surface;
using game;
using main;
using surface;

namespace form
{
	// クエストの出発
	public partial class GameForm
	{
		public void StartDungeonStart(int select)
		{
			throw new System.NotImplementedException("StartDungeonStart");
		}
	}
}
