// Stand-in for the TalkingData analytics SDK: the quit call is recorded with the plugin calls.
public class TalkingDataGA {
	public static void DoSDKCallQuit() {
		UnityEngine.AndroidJavaClass.calls_.Add("TalkingDataGA.DoSDKCallQuit()");
	}
}
