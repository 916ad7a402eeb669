/*
 * Plays two-player games on the Vs level, where player 2's ClearChecker is set up alongside player
 * 1's and both are linked as rivals. No game starts until menu0 is pressed, so each test presses
 * it, or sets the rules first through the drawn menu buttons. Win and lose are forced through
 * checker fields such as finishClear and overLine, and a flick is made by holding the block at the
 * left side and then swiping right.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// VS on the Vs level: the 2P side, the rules menu, win and lose, the flick into the rival's field.
public class VsTests : Play {
	[Fact]
	public void ThePlayerTwoSideIsMadeAndWiredBeforeTheStart() {
		Start("Vs", "wait 2");
		ClearChecker two = P(2);
		// Player 2's field is placed at x -40, and each checker points to the other as its rival.
		Assert.Equal(-40, two.transform.position.x);
		Assert.True(two.rivalClearChecker == P(1) && P(1).rivalClearChecker == two && two.enabled && two.vsMode);
		Assert.True(!GameObject.Find("Main Camera").camera.enabled && GameObject.Find("Camera1P") != null);
		Assert.True(P(1).controlBlockSC == null && two.controlBlockSC == null);
	}

	[Fact]
	public void TheRulesMenuSetsTheRulesAndStartsBothGames() {
		Start("Vs", "wait 2");
		ScoreGUIScript gui = One<ScoreGUIScript>();
		Press("menu1");
		Press("numB2");
		Press("numB5");
		// numB2 and then numB5 leave overLine 5 on both score GUIs, and the win and lose presses
		// end with clearWin off on both.
		Assert.Equal(new[] { 5, 5 }, new[] { gui.overLine, gui.RivalScoreGUISC.overLine });
		Press("win");
		Press("lose");
		Assert.False(gui.clearWin || gui.RivalScoreGUISC.clearWin);
		Press("osusume0");
		Press("osusume5");
		Press("menu0");
		Run("wait 3");
		foreach (ClearChecker c in new[] { P(1), P(2) }) {
			// After osusume5, both checkers start with overLine 2, finishClear 5 and clearWin on,
			// and the same rules are saved with win_lose 2.
			Assert.Equal(new[] { 2, 5 }, new[] { c.overLine, c.finishClear });
			Assert.True(!c.missWin && c.clearWin && c.controlBlockSC != null);
		}
		Assert.Equal(new[] { 2, 5, 2 }, new[] { PlayerPrefs.GetInt("overLine"), PlayerPrefs.GetInt("finishClear"), PlayerPrefs.GetInt("win_lose") });
	}

	[Fact]
	public void FinishClearAndMissDecideWinAndLoseAndTheLoserRetries() {
		Start("Vs", "wait 2");
		Press("menu0");
		Run("wait 3");
		// finishClear 1 lets a single cleared line win for player 1, which pauses both sides.
		P(1).finishClear = 1;
		FillAndDrop(P(1));
		Assert.True(P(1).winSW && P(2).loseSW && P(1).pauseSW && P(2).pauseSW);
		Press("retry");
		Run("wait 3");
		// Retry reloads level 4, the Vs level, with winSW off again.
		Assert.Equal(4, Application.loadedLevel);
		Assert.False(P(1).winSW);
		Press("menu0");
		Run("wait 3");
		P(1).overLine = 0;
		Run("rclick 10 10", "wait 40");
		Assert.True(P(1).loseSW && P(2).winSW);
	}

	[Fact]
	public void AFlickedBlockFliesIntoTheRivalsFieldAndJoinsIt() {
		Start("Vs", "wait 2");
		Press("menu0");
		Run("wait 3", "key left 300");
		Transform block = P(1).controlBlockObj;
		Transform[] cubes = P(1).controlBlockSC.childBlocks;
		// The three-step swipe flicks the block, and 90 frames later it is past x -30 on player
		// 2's side, tagged Block2P, with its cubes in player 2's field.
		Run("swipe 240 200 150 0 3", "wait 90");
		Assert.True(block.position.x < -30 && block.tag == "Block2P");
		Assert.True(cubes.All(b => P(2).blocks.Contains(b)));
		Assert.NotEqual(block, P(1).controlBlockObj);
	}

	[Fact]
	public void ASentBlockOverTheLineIsTheRivalsMissInTheFrameItLands() {
		Start("Vs", "wait 2");
		Press("menu0");
		// With player 2's overLine at 0, the flicked block landing there is a miss and loss for
		// player 2 and a win for player 1.
		P(2).overLine = 0;
		Run("wait 3", "key left 300", "swipe 240 200 150 0 3", "wait 90");
		Assert.True(P(2).missSW && P(2).loseSW && P(1).winSW);
	}
}
