/*
 * Each frame turns gameSW on, at once in one-player and after gameStartSW in vs. The restart and
 * title switches become an interstitial request and a level load.
 */
using UnityEngine;

[System.Serializable]
public class MasterScript : MonoBehaviour {
	//[1]:classic
	public bool[] gameModeFlag = new bool[2];

	//[0]:1P [1]:2P(vsModeSetupScript)
	public AppearObject[]   AppearObjectSC = new AppearObject[2];
	public ClearChecker[]   ClearCheckerSC = new ClearChecker[2];
	public ScoreGUIScript[] ScoreGUISC     = new ScoreGUIScript[2];
	public AdStanderdSignalScript AdSignalSC;

	public bool gameSW = false;
	public bool gameStartSW = false;
	public bool exitMenu = false;
	public bool restartGO_Ad_SW = false;
	public bool restartGO_nonAd_SW = false;
	public bool titleGO_Ad_SW = false;

	public void Update () {
		//1Pはすぐ開始、対戦はルール決定後
		if(gameStartSW || !ScoreGUISC[0].vsMode) gameSW = true;
		gameStartSW = false;

		if(restartGO_Ad_SW || titleGO_Ad_SW) AdSignalSC.ShowInterstitialSW = true;
		if(restartGO_Ad_SW || restartGO_nonAd_SW) Application.LoadLevel(Application.loadedLevel);
		if(titleGO_Ad_SW) Application.LoadLevel("Title");
		// Cleared every frame, so each request loads only once.
		restartGO_Ad_SW = false;
		restartGO_nonAd_SW = false;
		titleGO_Ad_SW = false;
	}
}
