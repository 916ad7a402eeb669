/*
 * A Unity component whose Update method checks seven switch flags each frame, covering banner
 * request, show, hide and destroy, and interstitial request, show and destroy.
 */
using UnityEngine;

[System.Serializable]
public partial class AdStanderdSignalScript : MonoBehaviour {
	public AdStanderdSignalScript () {}
	public virtual void Start () {}
	public virtual void Update () {
		if (RequestBannerSW) {
		}
		if (ShowBannerSW) {
		}
		if (HideBannerSW) {
		}
		if (DestroyBannerSW) {
		}
		if (RequestInterstitialSW) {
		}
		if (ShowInterstitialSW) {
		}
		if (DestroyInterstitialSW) {
		}
	}
	public virtual void Main () {}
}
