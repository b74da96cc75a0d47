namespace form
{
	// ハイスコア画面 (正式版のみ: Config.TRIAL_VERSION では開かない)
	public class RankForm : MyFormBase
	{
		public const int FORM_ID = 10;

		public RankForm() : base(FORM_ID)
		{
		}
	}
}
