/*
 * Keeps one player's field. Placed cubes arrive through newBlock and newBlockGroup and move into
 * blocks at the next Update, which checks rows and overflow only when a group came in. Full rows
 * enable each cube's DeleteBox and drop it from the list, and score, line, combo, Level and the
 * stored hiScore follow. While MasterScript.gameSW is off or a miss, win or loss is set, Update
 * stops before asking AppearObject for a block. In vs, Result settles both players once.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ClearChecker : MonoBehaviour {
	public int player = 1;
	public bool vsMode = false;
	public float gameWidth = 10;

	//rule
	public int  overLine     = 20;
	public int  finishClear  = 30;
	public bool missWin      = false;
	public bool clearWin     = true;

	//SoundON
	public int SoundON;

	public int score;
	public int line;
	public int combo;
	public int Level;
	public int hiScore;
	public bool missSW;
	public bool winSW;
	public bool loseSW;
	public bool pauseSW = true;

	//配置チェック
	public bool clearCheckSW_wait;
	public bool allBlockAddSW;
	public Transform[] newBlock = new Transform[10];
	public Transform[] newBlockGroup = new Transform[1];
	public List<Transform> blocks;

	public Transform controlBlockObj;
	public BlockControler controlBlockSC;
	public BlockMasterScript blockMasterSC;
	public MasterScript masterSC;
	public ClearChecker rivalClearChecker;

	public void Start () {
		SoundON = PlayerPrefs.GetInt("SoundON");
		hiScore = PlayerPrefs.GetInt("hiScore");
		blocks = new List<Transform>();
		GameSetting();
	}

	public void GameSetting () {
		score = 0;
		line = 0;
		combo = 0;
		Level = 0;
		missSW = false;
		winSW = false;
		loseSW = false;
	}

	public void Update () {
		//置いたブロックをフィールドへ
		for(int i = 0; i < newBlock.Length; i++){
			if(newBlock[i] != null) blocks.Add(newBlock[i]);
			newBlock[i] = null;
		}
		//置いたブロック(相手から送られたブロックも)はすぐチェック、ボーナス球は落ちてから
		if(newBlockGroup[0] != null) clearCheckSW_wait = true;
		newBlockGroup[0] = null;
		allBlockAddSW = false;
		// Drops entries that compare equal to null, such as cubes already destroyed.
		blocks.RemoveAll(block => block == null);

		if(clearCheckSW_wait){
			clearCheckSW_wait = false;
			LineCheck();
			MissCheck();
		}

		pauseSW = !masterSC.gameSW || missSW || winSW || loseSW;
		if(pauseSW) return;

		//次のブロック
		AppearObject appearObjectSC = masterSC.AppearObjectSC[player - 1];
		if(controlBlockSC == null) appearObjectSC.appearSwitch = true;

		//20100620NextBlock
		if(!vsMode && !masterSC.gameModeFlag[1]){
			appearObjectSC.fixBlockCounter += Time.deltaTime;
			if(appearObjectSC.fixBlockCounter > 30){
				appearObjectSC.fixBlockCounter = 0;
				appearObjectSC.fixBlockSW = true;
			}
		}
	}

	//行はブロックのy座標の四捨五入
	public void LineCheck () {
		// A row is full when at least gameWidth cubes round to its y; cubes at y 2.9 and 3.2 both
		// count for row 3.
		List<int> clearRows = new List<int>();
		foreach(Transform block in blocks){
			int row = Mathf.RoundToInt(block.position.y);
			int count = 0;
			foreach(Transform block2 in blocks) if(Mathf.RoundToInt(block2.position.y) == row) count++;
			if(count >= gameWidth && !clearRows.Contains(row)) clearRows.Add(row);
		}
		// Walks backwards so that RemoveAt does not skip the next entry.
		for(int i = blocks.Count - 1; i >= 0; i--){
			if(clearRows.Contains(Mathf.RoundToInt(blocks[i].position.y))){
				blocks[i].GetComponent<DeleteBox>().enabled = true;
				blocks.RemoveAt(i);
			}
		}
		if(clearRows.Count == 0){
			combo = 0;
			return;
		}

		line += clearRows.Count;
		score += clearRows.Count;
		combo++;
		// For example, 23 lines give Level 2.
		Level = line / 10;
		if(score > hiScore){
			hiScore = score;
			PlayerPrefs.SetInt("hiScore", hiScore);
		}

		//20110531ClassicMode
		if(masterSC.gameModeFlag[1]) masterSC.AppearObjectSC[player - 1].appSphereSwitch = combo;
		if(vsMode && line >= finishClear) Result(clearWin);
	}

	public void MissCheck () {
		foreach(Transform block in blocks){
			// With overLine 20, a cube resting at y 19.6 rounds to 20 and is a miss.
			if(Mathf.RoundToInt(block.position.y) >= overLine){
				missSW = true;
				if(vsMode) Result(missWin);
				return;
			}
		}
	}

	//対戦の勝ち負け
	public void Result (bool win) {
		// The first result stands, and later calls change nothing.
		if(winSW || loseSW) return;
		winSW = win;
		loseSW = !win;
		rivalClearChecker.winSW = !win;
		rivalClearChecker.loseSW = win;
	}
}
