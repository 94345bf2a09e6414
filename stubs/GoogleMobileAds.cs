// Stand-in for the AdMob plug-in's types that the plug-in's interfaces in src/ name, and for the game's
// AdmobController: it counts the interstitials asked for and shows no ads.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class CustomNativeEventArgs : EventArgs { }
}

public class AdmobController
{
	public static AdmobController instance = new AdmobController();

	public int interstitialsShown;

	public void ShowInterstitial() { interstitialsShown++; }
}
