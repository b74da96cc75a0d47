using bririlin.unity.ui;
using form;

namespace main
{
	// the application: the host creates and starts it
	public class Main : IApplication
	{
		public static Sound jingle_ = null;	// the jingle playing
		public static int jingleFrames_ = 0;	// frames it lasts

		public static void SetJingle(Sound sound, int frames)
		{
			jingle_ = sound;
			jingleFrames_ = frames;
		}

		// AppData (リソース、データ、フォーム) とフォームマネージャを作り、タイトル画面から始める
		public override void Start()
		{
			AppData apdat = AppData.GetInstance();
			FormManager.GetInstance().ChangeCurrentForm(apdat.frmTitle_, false);
		}
	}
}
