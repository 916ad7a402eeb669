/*
 * Banner and interstitial ad switches; MasterScript sets ShowInterstitialSW.
 */
using UnityEngine;

public partial class AdStanderdSignalScript {
	public bool RequestBannerSW;
	public bool ShowBannerSW;
	public bool HideBannerSW;
	public bool DestroyBannerSW;
	public bool RequestInterstitialSW;
	public bool ShowInterstitialSW;
	public bool DestroyInterstitialSW;
}
