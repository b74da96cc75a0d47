namespace form
{
	// タイトル画面 (apdat_.frmTitle_); 画面は次の段階で
	public class TitleForm : MyFormBase
	{
		public const int FORM_ID = 1;

		public string newGameName_ = "ハジマリ村";	// 新しい街の名前
		public int selectSave_;	// 選んだセーブスロット

		public TitleForm() : base(FORM_ID)
		{
		}
	}
}
