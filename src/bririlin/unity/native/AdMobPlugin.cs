/*
 * Wraps two Java classes through Unity's Android bridge to create, start, query and remove banner
 * views, and to load, poll and show interstitials. Init must run first: it stores the current
 * IApplication in app_, which every other method dereferences. Init also resolves the Java
 * classes, but only on a non-editor build with APPLI_TYPE 2 and AdMob enabled. Each call is handed
 * to app_.RunOnUiThread, and the delegate's return value becomes the method's result. Off that
 * platform, or with the classes left null, the methods return null, false or -1, or do nothing.
 */
using System;
using UnityEngine;
using System.Threading;
using bririlin.common.cfg;
using bririlin.unity.ui;
using bririlin.unity.util;

//http://firebase.google.com/docs/admob/unity/banner
namespace bririlin.unity.native {
	public class AdMobPlugin {
		private static AndroidJavaClass AdMobView;
		private static AndroidJavaClass Interstitial;

		/// <summary>
		/// Holds the last size passed to CreateAdMobView; it is written inside the UI-thread
		/// delegate, so it changes when that delegate runs.
		/// </summary>
		internal static int AdSize;
		/// <summary>
		/// Set only by SetWeakOmit; nothing shown here reads it.
		/// </summary>
		internal static bool weakOmit_;
		private static IApplication app_ = null;
		
		public static void SetWeakOmit(bool flag)
		{
			weakOmit_ = flag;
		}
		
		public static void Init()
		{
			app_ = IApplication.GetCurrentApp();

			if (Config.APPLI_TYPE == 2 && Config.UNITY_EDITOR == false)
			{
				// With AdMob disabled both classes are cleared, so the create and load calls
				// return null instead of calling into Java.
				if(Config.ADMOB_ENABLE == false){
					AdMobView = null;
					Interstitial = null;
				}else{
					AdMobView = new AndroidJavaClass( "bririlin.android.plugin.ad.AdMobView" );
					Interstitial = new AndroidJavaClass( "bririlin.android.plugin.ad.Interstitial" );
				}
			}
		}
		
		public static AndroidJavaObject CreateAdMobView(int adSize,string adUnitId)
		{
			if(Config.PRINT)
			{
				Log.Info("AdMobPlugin CreateAdMobView(" + adUnitId + ")", null);
			}

			// Returns the Java view object from the static call, or null when not on the platform
			// or when AdMobView is unset.
			return (AndroidJavaObject)app_.RunOnUiThread((IApplication.UIMethod)delegate{
				AdSize = adSize;
				if (Config.APPLI_TYPE == 2 && Config.UNITY_EDITOR == false){
					if(AdMobView != null){
						return AdMobView.CallStatic<AndroidJavaObject>("createMonkeyADView",adSize,adUnitId,Config.FULLSCREEN);
					}else{
						return null;
					}
				}else{
					return null;
				}
			},true);
		}
		
		public static void RemoveAdMobView(AndroidJavaObject obj)
		{
			app_.RunOnUiThread((ThreadStart)delegate {
				if (Config.APPLI_TYPE == 2 && Config.UNITY_EDITOR == false){
					if(AdMobView != null){
						// The static remove call takes no argument, so it acts on whatever view
						// the Java side holds; obj is then disposed separately to release its Java
						// reference.
						AdMobView.CallStatic("removeAdMobView");
					}
						
					if(obj != null){
						obj.Dispose();
					}
					obj = null;
				}
			},true);
		}
		
		public static void Start(AndroidJavaObject obj)
		{
			app_.RunOnUiThread((ThreadStart)delegate {
				if (Config.APPLI_TYPE == 2 && Config.UNITY_EDITOR == false){
					obj.Call("start");
				}
			},true);
		}
		
		public static bool IsStart(AndroidJavaObject obj)
		{
			// When already on the UI thread, the check runs directly instead of being dispatched
			// through RunOnUiThread.
			if(app_.CheckUiThread()){
				return _isStart(obj);
			}else{
				return (bool)app_.RunOnUiThread((IApplication.UIMethod)delegate{
					return _isStart(obj);
				},true);
			}
		}
		
		private static bool _isStart(AndroidJavaObject obj){
			if (Config.APPLI_TYPE == 2 && Config.UNITY_EDITOR == false){
				return obj.Call<bool>("isStart");
			}else{
				return false;
			}
		}
		
		public static bool IsLoad(AndroidJavaObject obj)
		{
			if(app_.CheckUiThread()){
				return _isLoad(obj);
			}else{
				return (bool)app_.RunOnUiThread((IApplication.UIMethod)delegate{
					return _isLoad(obj);
				},true);
			}
		}

		private static bool _isLoad(AndroidJavaObject obj){
			if (Config.APPLI_TYPE == 2 && Config.UNITY_EDITOR == false){
				return obj.Call<bool>("isLoad");
			}else{
				return false;
			}
		}
		
		internal static AndroidJavaObject LoadInterstitialAd(string adUnitId)
		{
			if (Config.APPLI_TYPE == 2 && Config.UNITY_EDITOR == false)
			{
				return (AndroidJavaObject)app_.RunOnUiThread((IApplication.UIMethod)delegate{
					// Any exception from the Java call is swallowed and reported as null, the same
					// result as a missing Interstitial class.
					try{
						if(Interstitial != null){
							return Interstitial.CallStatic<AndroidJavaObject>("startInterstitialAd",adUnitId);
						}else{
							return null;
						}
					}catch(Exception){
						return null;
					}
				},true);
			}else{
				return null;
			}
		}
		
		internal static int GetInterstitialAdState(AndroidJavaObject obj)
		{
			if (Config.APPLI_TYPE == 2 && Config.UNITY_EDITOR == false)
			{
				// -1 means there is no object or the code is not on the platform; any other value
				// comes straight from the Java getState call.
				return (int)app_.RunOnUiThread((IApplication.UIMethod)delegate{
					if( obj != null ){
						return obj.Call<int>("getState");
					}else{
						return -1;
					}
				},true);
			}else{
				return -1;
			}
		}
		
		internal static void ShowInterstitialAd(AndroidJavaObject obj){
			if (Config.APPLI_TYPE == 2 && Config.UNITY_EDITOR == false)
			{
				app_.RunOnUiThread((ThreadStart)delegate {
					if( obj != null ){
						obj.Call("show");
					}
				},true);
			}
		} 
	}
}
