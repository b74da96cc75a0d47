using System.IO;
using Xunit;
using UnityEngine;
using bririlin.unity.native;
using java.io;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProgramTests {
	// The pieces that talk to the phone (plugins, ads, text entry) and the delayed-event record, through the game's own code.
	public class EngineTests {
		public EngineTests() {
			if (bririlin.unity.ui.IApplication.GetCurrentApp() == null) new main.Main();
			AndroidJavaClass.calls_.Clear();
		}

		[Theory]
		[InlineData(null)]
		[InlineData(new int[] { 3, -1, 70000 })]
		public void DelayEventReadsBackWhatItWrote(int[] argi) {
			var ev = new game.DelayEvent(7, 2, 30, 5, 1, "宿屋", argi);
			var os = new ByteArrayOutputStream();
			ev.Serialize(os);
			var back = new game.DelayEvent();
			back.Deserialize(new ByteArrayInputStream(os.ToByteArray()));
			Assert.Equal(new object[] { 7, 2, 30, 5, 1, "宿屋" }, new object[] { back.delayId_, back.line_, back.wait_, back.hour_, back.rideChara_, back.args_ });
			Assert.Equal(argi ?? new int[0], back.argi_);
		}

		[Fact]
		public void WebBoxRectIsScaledByTheGameView() {
			main.WebBox.Create().SetViewRect(10, 20, 100, 50);
			var v = surface.GameView.GetInstance();
			float r = v.GetScaleRatio() / 100f;
			Assert.Contains("plugin.WebBox.setViewRect(" + (v.GetX() + (int)(10 * r + 0.01f)) + "," + (v.GetY() + (int)(20 * r + 0.01f)) + ","
				+ (int)(100 * r + 0.01f) + "," + (int)(50 * r + 0.01f) + ")", AndroidJavaClass.calls_);
		}

		[Fact]
		public void MailerAndPurchaseLogReachTheUtilityPlugin() {
			native.AppPlugin.LaunchMailer("件名", "本文");
			Assert.Equal(0, native.AppPlugin.ShowPurchaseLog("購入履歴", 1, "x", false));	// unpaid
			Assert.Contains("plugin.Utility.launchMailer(件名,本文)", AndroidJavaClass.calls_);
			Assert.Contains("plugin.Utility.showPurchaseLog(購入履歴,1,x,false)", AndroidJavaClass.calls_);
		}

		[Fact]
		public void AdsReachTheirJavaClassesInTheTrial() {
			AdMobPlugin.Init();
			var view = AdMobPlugin.CreateAdMobView(1, "unit");
			AdMobPlugin.Start(view);
			Assert.False(AdMobPlugin.IsLoad(view));
			var ad = AdMobPlugin.LoadInterstitialAd("unit2");
			AdMobPlugin.ShowInterstitialAd(ad);
			Assert.Equal(0, AdMobPlugin.GetInterstitialAdState(ad));
			Assert.Equal(new[] {
				"bririlin.android.plugin.ad.AdMobView.createMonkeyADView(1,unit," + bririlin.common.cfg.Config.FULLSCREEN.ToString().ToLower() + ")",
				"bririlin.android.plugin.ad.AdMobView.createMonkeyADView.start()",
				"bririlin.android.plugin.ad.AdMobView.createMonkeyADView.isLoad()",
				"bririlin.android.plugin.ad.Interstitial.startInterstitialAd(unit2)",
				"bririlin.android.plugin.ad.Interstitial.startInterstitialAd.show()",
				"bririlin.android.plugin.ad.Interstitial.startInterstitialAd.getState()",
			}, AndroidJavaClass.calls_);
		}

		[Fact]
		public void TextPanelAnswersWithTheHostsText() {
			var output = new StringWriter();
			dalviren.panel.MainPanel.texts_.Clear();
			Host.Run(new StringReader("text はじまりの街\nquit\n"), output);
			Assert.Equal("はじまりの街", new panel.MainPanel("街の名前", "デフォルト", 14).Show(bririlin.unity.ui.Canvas.GetInstance()));
			Assert.Equal("デフォルト", new panel.MainPanel("街の名前", "デフォルト", 14).Show(bririlin.unity.ui.Canvas.GetInstance()));
		}
	}
}
