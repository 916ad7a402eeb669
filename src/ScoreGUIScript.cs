/*
 * Draws the score panel and, in two-player mode, the pre-game rule menu with Unity's
 * immediate-mode GUI. Start loads rule settings from ClearCheckerSC and then overrides them with
 * any values saved in PlayerPrefs. Update copies score, combo, line and win/lose state from
 * ClearCheckerSC each frame, and OnGUI draws from those copies. In vsMode each player's panel is
 * rotated a quarter turn. Rule edits are mirrored into RivalScoreGUISC and, when the game starts,
 * pushed to both ClearCheckers and saved. Menu screens are tracked by the flags viewRule,
 * ruleSetting, osusume, winSetting and numberSetting, which button presses switch.
 */
using UnityEngine;

[System.Serializable]
public class ScoreGUIScript : MonoBehaviour {
	public int player = 0;
	public bool english = false;
	public bool vsMode = false;
	public int line = 10;
	public int score = 0;
	public int hiScore = 0;
	public int combo = 0;
	public bool miss = false;
	public bool win  = false;
	public bool lose = false;

	public bool viewRule = false;
	public bool ruleSetting = false;
	public bool winSetting = false;
	public bool numberSetting = false;
	/// <summary>
	/// Which rule row is being edited: 0 is overLine with missWin, 1 is finishClear with clearWin.
	/// </summary>
	public int  winSettingNumber = 0;
	/// <summary>
	/// The rival sets this on this instance while the rival is editing rules, which hides this
	/// side's menu buttons so only one player edits at a time.
	/// </summary>
	public bool rivalSetting = false;
	public bool osusume = false; 
	public int  overLine     = 20;
	public int  finishClear  = 30;
	public bool missWin      = false;
	public bool clearWin     = true;
	public bool debugMode = false;
	public float timer = 0;

	public Texture2D[] numTex  = new Texture2D[10];
	public Texture2D[] numBTex = new Texture2D[10];
	public Texture2D[] scoreTex = new Texture2D[10];
	public Texture2D[] win_lose = new Texture2D[2];
	public Texture2D[] retry    = new Texture2D[2];
	public Texture2D[] retry_en = new Texture2D[2];
	public Texture2D[] menuTex    =new Texture2D[4];
	public Texture2D[] menuTex_en =new Texture2D[4];
	public Texture2D[] vs_message =new Texture2D[4];
	public Texture2D[] vs_message_en =new Texture2D[4];
	public Texture2D[] osusumeRule =new Texture2D[10];
	public Texture2D[] osusumeRule_en =new Texture2D[10];
	public Texture2D dummyTex;
	public GUISkin gSkin;
	/// <summary>
	/// Screen size captured in Update and used by OnGUI for layout.
	/// </summary>
	Vector2 scSize = new Vector2(0,0);

	public float xx = 0;
	public float yy = 0;
	public float rr = 0;

	public Camera cam;
	public MasterScript    MasterScriptSC;
	public ClearChecker    ClearCheckerSC;
	public AppearObject    AppearObjectSC;
	/// <summary>
	/// The other player's instance; rule choices are copied into it so both sides show the same
	/// settings.
	/// </summary>
	public ScoreGUIScript  RivalScoreGUISC;
	


	public void Awake(){
	}
	
	public void Start () {
		// These defaults come from ClearCheckerSC, and any values saved in PlayerPrefs replace
		// them below.
		overLine     = ClearCheckerSC.overLine;
		finishClear  = ClearCheckerSC.finishClear;
		missWin      = ClearCheckerSC.missWin;
		clearWin     = ClearCheckerSC.clearWin;

		if(PlayerPrefs.HasKey("English")    ){if(PlayerPrefs.GetInt("English")    !=0) english = true;else english = false;}
		if(PlayerPrefs.HasKey("overLine")   ){overLine      = PlayerPrefs.GetInt("overLine")   ;}
		if(PlayerPrefs.HasKey("finishClear")){finishClear   = PlayerPrefs.GetInt("finishClear");}
		
		// Decodes the saved pair: missWin is the 1 bit and clearWin the 2 bit, so 3 means both are
		// true; a value outside 0-3 leaves the defaults.
		if(PlayerPrefs.HasKey("win_lose")){ 
			int winLoseWork = PlayerPrefs.GetInt("win_lose");
			if(winLoseWork==0){missWin = false;clearWin = false;}
			if(winLoseWork==1){missWin = true; clearWin = false;}
			if(winLoseWork==2){missWin = false;clearWin = true;}
			if(winLoseWork==3){missWin = true; clearWin = true;}
		}

		// Before the game starts the rule panel is shown; Update hides it once gameSW is set.
		if(!MasterScriptSC.gameSW) viewRule = true;

		// Replaces the array references with the English ones, so the drawing code needs no
		// language check.
		if(english){
			vs_message  = vs_message_en;
			menuTex     = menuTex_en;
			osusumeRule = osusumeRule_en;
			retry       = retry_en;
		}
	}

	// Update is called once per frame
	public void Update () {
		player= ClearCheckerSC.player;

		scSize  = new Vector2(Screen.width,Screen.height);
		// The copies are refreshed every frame so OnGUI draws the current ClearCheckerSC state.
		score   = ClearCheckerSC.score; 
		combo   = ClearCheckerSC.combo;
		hiScore = ClearCheckerSC.hiScore;
		win     = ClearCheckerSC.winSW;
		lose    = ClearCheckerSC.loseSW;

		line = ClearCheckerSC.line;
		miss = ClearCheckerSC.missSW;


		// Advances by 0.2 per second and wraps past 1, so one cycle takes about five seconds.
		timer = timer + Time.deltaTime*0.2f;
		if(timer>1)timer = 0;

		if(MasterScriptSC.gameSW) viewRule = false;

	}

	
	public void OnGUI() {   
		if(gSkin)GUI.skin = gSkin;
		Vector2 scSizeWork = new Vector2(scSize.x,scSize.y);
		float sizeWork = scSizeWork.y;
		Vector2 ofsetWork    = new Vector2(0,0);
		Vector2 posWork    = new Vector2(scSizeWork.x/2 + scSizeWork.y*0.15f, scSizeWork.y *0.56f);
		float rotWork = 0;
		
		// While the exit menu is open, nothing else is drawn.
		if(MasterScriptSC.exitMenu) return;
		
		
		if(vsMode){
			// Width and height are swapped because the GUI is rotated a quarter turn below. The
			// offsets move the rotated group back on screen, turning player 1's panel one way and
			// the other player's panel the opposite way.
			scSizeWork.x = scSize.y * cam.rect.height;
			scSizeWork.y = scSize.x;
			sizeWork =  scSize.y*0.7f;
			if(player == 1) {rotWork =  90;ofsetWork = new Vector2(scSizeWork.x,-scSizeWork.y);} 
			if(player != 1) {rotWork = -90;ofsetWork = new Vector2(-scSizeWork.x,0);} 
			GUIUtility.RotateAroundPivot(rotWork,new Vector2(0,0));
		}
		
		// Everything after this is laid out inside this group, which the final EndGroup closes.
		GUI.BeginGroup (new Rect (ofsetWork.x,ofsetWork.y,scSizeWork.x ,scSizeWork.y));
		posWork = new Vector2(scSizeWork.x/2 + sizeWork*0.14f, scSizeWork.y/2 + sizeWork*0.06f);
		GUI.BeginGroup (new Rect (posWork.x, posWork.y,500,500));
		int scoreWork = score;
		// Tints the score label and number blue when line is one short of finishClear and red when
		// it reaches it; white is restored before the high score.
		if(line == finishClear-1)GUI.color = new Color( 0.3f, 0.5f, 1f, 1);
		if(line == finishClear)GUI.color = new Color( 1f, 0.2f, 0.2f, 1);
		GUI.DrawTexture(new Rect (sizeWork*0.02f, sizeWork*0.01f,sizeWork*0.07f,sizeWork*0.03f),scoreTex[0]);
		// In vsMode the number shows what remains to finishClear: with finishClear 30 and score 12
		// it shows 018.
		if(vsMode) scoreWork = finishClear - score;
		NumberDisplay(new Rect (sizeWork*0.02f, sizeWork*0.04f,sizeWork*0.09f,sizeWork*0.05f), scoreWork);


		GUI.color = new Color( 1, 1, 1, 1);
		// The high score is drawn, greyed, only in single-player mode.
		if(!vsMode){
			GUI.color = new Color( 0.5f, 0.5f, 0.5f, 1);
			GUI.DrawTexture(new Rect (sizeWork*0.02f,sizeWork*0.1f, sizeWork*0.07f,sizeWork*0.03f),scoreTex[1]);
			NumberDisplay(new Rect (sizeWork*0.02f,sizeWork*0.13f, sizeWork*0.09f,sizeWork*0.05f), hiScore);	
			GUI.color = new Color( 1, 1, 1, 1);
		}

		
		GUI.EndGroup ();
		
		
		float comboSize = sizeWork* 0.20f;
		// The combo box is a square of 0.2 times sizeWork, centred a little left of the middle.
		// The win/lose banners and retry buttons are placed relative to it.
		Vector2 comboPos = new Vector2(scSizeWork.x/2 - sizeWork* 0.08f - comboSize/2, scSizeWork.y/2 - comboSize/2);
		ComboDisplay(new Rect (comboPos.x,comboPos.y,comboSize ,comboSize), combo);	
		if(win)GUI.DrawTexture(new Rect (comboPos.x, comboPos.y,comboSize*2 ,comboSize), win_lose[0]);
		if(lose)GUI.DrawTexture(new Rect (comboPos.x, comboPos.y,comboSize*2 ,comboSize), win_lose[1]);
		
		if(lose){
			// Each button is an invisible hit area drawn with dummyTex; the texture drawn over the
			// same rect is what the player sees. A press only sets a request flag on
			// MasterScriptSC.
			if(GUI.Button(new Rect (comboPos.x - sizeWork*0.02f, comboPos.y + sizeWork*0.30f,comboSize    ,comboSize*0.5f),dummyTex)) MasterScriptSC.restartGO_nonAd_SW = true; 
			GUI.DrawTexture(new Rect (comboPos.x - sizeWork*0.02f, comboPos.y + sizeWork*0.30f,comboSize    ,comboSize*0.5f), retry[0],ScaleMode.StretchToFill);
			if(GUI.Button(new Rect (comboPos.x+comboSize + sizeWork*0.02f, comboPos.y + sizeWork*0.30f,comboSize    ,comboSize*0.5f),dummyTex)) MasterScriptSC.titleGO_Ad_SW = true; 
			GUI.DrawTexture(new Rect (comboPos.x+comboSize + sizeWork*0.02f, comboPos.y + sizeWork*0.30f,comboSize    ,comboSize*0.5f), retry[1],ScaleMode.StretchToFill);	
		}
		
		// After a miss in single-player mode, two buttons are stacked above and below the combo
		// area.
		if(miss && !vsMode){
			if(GUI.Button(new Rect (comboPos.x+comboSize/2, comboPos.y - sizeWork*0.1f,comboSize    ,comboSize*0.5f),dummyTex)) MasterScriptSC.restartGO_Ad_SW = true; 
			GUI.DrawTexture(new Rect (comboPos.x+comboSize/2, comboPos.y - sizeWork*0.1f,comboSize    ,comboSize*0.5f), retry[0],ScaleMode.StretchToFill);
			if(GUI.Button(new Rect (comboPos.x+comboSize/2, comboPos.y+ sizeWork*0.1f,comboSize    ,comboSize*0.5f),dummyTex)) MasterScriptSC.titleGO_Ad_SW = true; 
			GUI.DrawTexture(new Rect (comboPos.x+comboSize/2, comboPos.y + sizeWork*0.1f,comboSize    ,comboSize*0.5f), retry[1],ScaleMode.StretchToFill);			
		}
		
		// Two rows are drawn: row 0 shows overLine with the missWin result, and row 1 shows
		// finishClear with the clearWin result. win_lose index 0 is shown when the flag is true.
		if(vsMode && viewRule){
			sizeWork = scSize.y*0.1f;
			float setting_W = sizeWork*1.2f;
			float winLose_W = sizeWork*1.8f;
			float ofsetWidth = setting_W*0.5f + winLose_W + setting_W;
			int[]		winLoseNumber = new int[2];
			int[]		finishNumber  = new int[2];
			Vector2[]	 setPos  = new Vector2[2];
			setPos[0] = new Vector2(sizeWork*0.3f, sizeWork*1);
			setPos[1] = new Vector2(sizeWork*0.3f, sizeWork*2);
			if(missWin ) winLoseNumber[0] = 0; else winLoseNumber[0] = 1;
			if(clearWin) winLoseNumber[1] = 0; else winLoseNumber[1] = 1;
			finishNumber[0] = overLine;
			finishNumber[1] = finishClear;
			
			
			
			
			for(int i = 0; i < 2; i++){
				GUI.BeginGroup (new Rect (setPos[i].x, setPos[i].y,ofsetWidth,setting_W/2));
				// While editing, the number cell opens the number picker and the result cell opens
				// the win/lose picker. Both remember the row in winSettingNumber and hide the
				// panel.
				if(ruleSetting){
					if(GUI.Button(new Rect (0, 0,setting_W*0.5f ,setting_W*0.5f),dummyTex)){
						winSettingNumber  = i;viewRule = false;numberSetting = true;
					}
					if(GUI.Button(new Rect (setting_W*0.5f+winLose_W, 0,setting_W ,setting_W/2),dummyTex)){
						winSettingNumber  = i;viewRule = false;winSetting = true;
					}
					
				}
				NumberDisplay2(new Rect (0, 0,setting_W*0.5f ,setting_W*0.5f), finishNumber[i%2]);	
				GUI.DrawTexture(new Rect (setting_W*0.5f, setting_W/2 -winLose_W*0.25f,winLose_W,winLose_W*0.25f), vs_message[i%2],ScaleMode.StretchToFill);
				GUI.DrawTexture(new Rect (setting_W*0.5f+winLose_W, 0,setting_W ,setting_W/2), win_lose[winLoseNumber[i%2]],ScaleMode.StretchToFill);
				
				
				
				GUI.EndGroup ();
			}
			
			// In the main menu, the first button starts the game and the second enters rule
			// editing and locks the rival's menu.
			if(!ruleSetting && !rivalSetting){
				if(GUI.Button(new Rect (scSizeWork.x*0.2f, sizeWork*3,scSizeWork.x*0.6f ,sizeWork),dummyTex)){
					// Settings go to both players' ClearCheckers before GameSetting is called on
					// each, so both games start with the same rules.
					ClearCheckerSC.overLine     = overLine;
					ClearCheckerSC.finishClear  = finishClear;
					ClearCheckerSC.missWin      = missWin;
					ClearCheckerSC.clearWin     = clearWin;
					RivalScoreGUISC.ClearCheckerSC.overLine     = overLine;
					RivalScoreGUISC.ClearCheckerSC.finishClear  = finishClear;
					RivalScoreGUISC.ClearCheckerSC.missWin      = missWin;
					RivalScoreGUISC.ClearCheckerSC.clearWin     = clearWin;

					ClearCheckerSC.GameSetting();
					RivalScoreGUISC.ClearCheckerSC.GameSetting();
					
					PlayerPrefs.SetInt("overLine",    overLine);
					PlayerPrefs.SetInt("finishClear", finishClear);
					// Encodes the two flags in the same 0-3 form that Start decodes.
					int winLoseSave = 0;
					if(!missWin  && !clearWin) winLoseSave = 0;
					if( missWin  && !clearWin) winLoseSave = 1;
					if(!missWin  &&  clearWin) winLoseSave = 2;
					if( missWin  &&  clearWin) winLoseSave = 3;
					
					PlayerPrefs.SetInt("win_lose",    winLoseSave);
					MasterScriptSC.gameStartSW = true;
					
				}
				GUI.DrawTexture(new Rect (scSizeWork.x/2 - sizeWork,sizeWork*3 + sizeWork/4,sizeWork*2,sizeWork/2), menuTex[0],ScaleMode.StretchToFill);
				if(GUI.Button(new Rect (scSizeWork.x*0.2f, sizeWork*4.2f,scSizeWork.x*0.6f ,sizeWork),dummyTex)){
					ruleSetting = true;	
					RivalScoreGUISC.rivalSetting = true;}
				GUI.DrawTexture(new Rect (scSizeWork.x/2 - sizeWork,sizeWork*4.2f + sizeWork/4,sizeWork*2,sizeWork/2), menuTex[1],ScaleMode.StretchToFill);
			}
			// In the editing menu, the first button leaves editing and releases the rival, and the
			// second opens the preset list.
			if(ruleSetting && !rivalSetting){
				if(GUI.Button(new Rect (scSizeWork.x*0.2f, sizeWork*3,scSizeWork.x*0.6f ,sizeWork),dummyTex)){
					ruleSetting = false;	
					RivalScoreGUISC.rivalSetting = false;
				}
				GUI.DrawTexture(new Rect (scSizeWork.x/2 - sizeWork/2,sizeWork*3 + sizeWork/4,sizeWork,sizeWork/2), menuTex[2],ScaleMode.StretchToFill);
				if(GUI.Button(new Rect (scSizeWork.x*0.2f, sizeWork*4.2f,scSizeWork.x*0.6f ,sizeWork),dummyTex)){
					osusume = true;
					viewRule = false;
				}
				GUI.DrawTexture(new Rect (scSizeWork.x/2 - sizeWork,sizeWork*4.2f + sizeWork/4,sizeWork*2,sizeWork/2), osusumeRule[0],ScaleMode.StretchToFill);
				
				
			}
		}
		
		if(osusume && !rivalSetting){
			sizeWork  = scSize.y*0.08f;
			// Each preset row holds overLine, then finishClear, then the missWin and clearWin
			// flags as 0 or 1.
			int[,] osusumeRuleMemory = new int[4, 4];
			osusumeRuleMemory[0,0] = 15;osusumeRuleMemory[0,1] = 30;osusumeRuleMemory[0,2] = 0;osusumeRuleMemory[0,3] = 1;
			osusumeRuleMemory[1,0] = 15;osusumeRuleMemory[1,1] =  1;osusumeRuleMemory[1,2] = 0;osusumeRuleMemory[1,3] = 1;
			osusumeRuleMemory[2,0] = 15;osusumeRuleMemory[2,1] =  1;osusumeRuleMemory[2,2] = 1;osusumeRuleMemory[2,3] = 0;
			osusumeRuleMemory[3,0] =  2;osusumeRuleMemory[3,1] =  5;osusumeRuleMemory[3,2] = 0;osusumeRuleMemory[3,3] = 1;
			
			for(int i = 0; i < 4; i++){
				// Choosing a preset applies it to both players and returns to the rule panel;
				// osusumeRule[i + 2] labels row i.
				if(GUI.Button(new Rect (scSizeWork.x*0.1f, sizeWork*(i*1.2f + 0.5f),scSizeWork.x*0.8f ,sizeWork),dummyTex)){
					osusume = false;viewRule = true;ruleSetting = false; RivalScoreGUISC.rivalSetting = false;
					overLine     = osusumeRuleMemory[i,0];
					RivalScoreGUISC.overLine     = osusumeRuleMemory[i,0];
					finishClear  = osusumeRuleMemory[i,1];
					RivalScoreGUISC.finishClear  = osusumeRuleMemory[i,1];
					if(osusumeRuleMemory[i,2] != 0){missWin = true; RivalScoreGUISC.missWin     = true;}
					else                           {missWin = false;RivalScoreGUISC.missWin     = false;}	
					if(osusumeRuleMemory[i,3] != 0){clearWin= true; RivalScoreGUISC.clearWin    = true;}
					else                           {clearWin= false;RivalScoreGUISC.clearWin    = false;}						
				}
				GUI.DrawTexture(new Rect (scSizeWork.x/2 - sizeWork*1.5f,sizeWork*(i*1.2f + 0.5f) + sizeWork/4,sizeWork*3,sizeWork/2), osusumeRule[i+2],ScaleMode.StretchToFill);
				
			}
			
			
			// The back button returns to the rule panel without changing any setting.
			if(GUI.Button(new Rect (scSizeWork.x*0.2f, scSizeWork.y - sizeWork*1.2f,scSizeWork.x*0.6f ,sizeWork),dummyTex)){
				osusume = false;viewRule = true;ruleSetting = false; RivalScoreGUISC.rivalSetting = false;
			}
			GUI.DrawTexture(new Rect (scSizeWork.x/2 - sizeWork/2,scSizeWork.y - sizeWork*1.2f + sizeWork/4,sizeWork,sizeWork/2), osusumeRule[1],ScaleMode.StretchToFill);				
			
			
			
		}            
		
		// The left button sets the row's flag true and the right one sets it false, for both this
		// player and the rival.
		if(winSetting){
			sizeWork = scSize.y*0.1f;
			float setting_W = sizeWork*1.2f;
			Rect[]setPos = new Rect[2];
			setPos[0] = new Rect (scSizeWork.x*0.4f - setting_W , scSizeWork.y*0.5f ,setting_W ,setting_W/2);
			setPos[1] = new Rect (scSizeWork.x*0.6f           , scSizeWork.y*0.5f ,setting_W ,setting_W/2);
			if(GUI.Button(setPos[0],dummyTex)){
				if(winSettingNumber == 0){missWin = true; RivalScoreGUISC.missWin     = true;}
				if(winSettingNumber == 1){clearWin= true; RivalScoreGUISC.clearWin    = true;}
				viewRule = true;winSetting = false;
			}
			if(GUI.Button(setPos[1],dummyTex)){
				if(winSettingNumber == 0){missWin = false;RivalScoreGUISC.missWin     = false;}
				if(winSettingNumber == 1){clearWin= false;RivalScoreGUISC.clearWin    = false;}
				viewRule = true;winSetting = false;
			}
			GUI.DrawTexture(setPos[0], win_lose[0],ScaleMode.StretchToFill);
			GUI.DrawTexture(setPos[1], win_lose[1],ScaleMode.StretchToFill);
		}
		
		// The number picker offers 1-15 for overLine or 1-30 for finishClear, five per row.
		if(numberSetting){
			sizeWork = scSize.y*0.1f;
			float sizeWork2 = sizeWork * 0.5f;
			Rect posWotrk  = new Rect (0,0,10,10);
			int posW = 0;
			int posH = 0;
			int number = 15;
			if(winSettingNumber == 1)number = 30;
			for(int i = 0; i < number; i ++){
				// Button i goes in column i % 5 and row i / 5 and sets the value i + 1; for
				// example, i = 7 is column 2, row 1, value 8. Rows are spaced by a sixth of the
				// screen width.
				posW = i % 5;
				posH = i/5;
				posWotrk = new Rect (scSizeWork.x*0.5f - sizeWork2*1.4f *2.5f + (sizeWork2 + sizeWork2*0.4f) * posW, scSize.x/6 * posH + sizeWork2/2  ,sizeWork2,sizeWork2);
				if(GUI.Button(posWotrk,dummyTex)){
					viewRule = true;numberSetting = false;
					if(winSettingNumber == 0){overLine    = i + 1; RivalScoreGUISC.overLine     = i + 1;}
					if(winSettingNumber == 1){finishClear = i + 1; RivalScoreGUISC.finishClear  = i + 1;}
				}
				NumberDisplay2(posWotrk  , i+1);	
			}	
		}
		
		GUI.EndGroup ();			
		
		
	}
	
	/// <summary>
	/// Draws val right-aligned as three digits with leading zeros, splitting the width into thirds.
	/// A fourth digit is drawn one slot left of the box only when val exceeds 1000, and negative
	/// values show as 000. For example, 57 draws 7, 5 and 0 in slots 2, 1 and 0.
	/// </summary>
	public void NumberDisplay(Rect pos,int val){
		int i;
		int DP;
		int x = 1;
		if(val <= 0) val = 0;
		for(i = 0;i <= 3; i++){
			if(val > 1000 || i<3){
				DP = val/x;
				DP = DP%10;
				GUI.DrawTexture(new Rect(pos.x + pos.width/3 * (2-i), pos.y, pos.width/3*0.9f, pos.height), numTex[DP]);
				x *= 10;										
			}
		}
	}	
	/// <summary>
	/// Draws the last two digits of val with numBTex, with the ones digit on the right; for
	/// example, 8 shows 08.
	/// </summary>
	public void NumberDisplay2(Rect pos,int val){
		int i;
		int DP;
		int x = 1;
		for(i = 0;i < 2; i++){
			if(val > 100 || i<3){
				DP = val/x;
				DP = DP%10;
				GUI.DrawTexture(new Rect(pos.x + pos.width/2 * (1-i), pos.y, pos.width/2*0.9f, pos.height), numBTex[DP]);
				x *= 10;										
			}
		}
	}
	
	/// <summary>
	/// Draws the combo as two digits when it is 10 or more, as one centred digit for 1-9, and
	/// nothing for 0. Only the last two digits of larger values appear.
	/// </summary>
	public void ComboDisplay(Rect pos,int val){
		int i;
		int DP;
		int x = 1;
		for(i = 0;i <= 1; i++){
			DP = val/x;
			DP = DP%10;
			if(val >= 10) GUI.DrawTexture(new Rect(pos.x + pos.width/2 * (1-i), pos.y, pos.width/2*0.9f, pos.height), numTex[DP]);
			else if(i==0 && val >= 1) GUI.DrawTexture(new Rect(pos.x + pos.width/2* 0.5f, pos.y, pos.width/2*0.9f, pos.height), numTex[DP]);
			x *= 10;										
		}
	}
}
