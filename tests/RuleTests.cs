/*
 * Checks the one-player rules by playing Game and Classic levels and forcing states through
 * ClearChecker fields: overLine set to 0 turns the next landing into a miss, and FillAndDrop
 * produces a single cleared row. Score, combo and hiScore are read back from the checker and
 * PlayerPrefs, and menu buttons are pressed by their drawn names.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// 1P rules: hand-over, line clear and score, miss, retry and title, classic spheres, the fix block.
public class RuleTests : Play {
	[Fact]
	public void TheFirstBlockIsHandedOverWithoutAKey() {
		Start("Game", "wait 3");
		Assert.NotNull(P(1).controlBlockSC);
		Assert.True(P(1).controlBlockSC.enabled && P(1).controlBlockObj.parent.name == "Group");
		Assert.Equal(1, GameObject.Find("Next1").transform.childCount);
		Assert.Equal(1, GameObject.Find("Next2").transform.childCount);
	}

	[Fact]
	public void AFullRowIsClearedAndScoredAndAPlacementClearingNothingEndsTheCombo() {
		Start("Game", "wait 3");
		ClearChecker c = P(1);
		Transform[] cubes = c.controlBlockSC.childBlocks;
		FillAndDrop(c);
		Assert.True(cubes.All(b => b.GetComponent<DeleteBox>().enabled && !c.blocks.Contains(b)));
		Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { c.line, c.score, c.combo, c.Level });
		Assert.Equal(1, PlayerPrefs.GetInt("hiScore"));
		Run("wait 2");
		Assert.Contains(GUI.drawn, d => d.what == "num1");
		Run("rclick 10 10", "wait 40");
		Assert.Equal(new[] { 1, 1, 0 }, new[] { c.line, c.score, c.combo });
	}

	[Fact]
	public void AMissEndsTheGameRetryKeepsTheHiScoreAndTitleShowsTheAd() {
		Start("Game", "wait 3");
		FillAndDrop(P(1));
		P(1).overLine = 0;
		Run("rclick 10 10", "wait 40");
		Assert.True(P(1).missSW && P(1).pauseSW && P(1).controlBlockSC == null);
		Press("retry");
		Run("wait 3");
		// Retry reloads level 1, where the score starts again at 0 while hiScore keeps the 1
		// scored before.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(new[] { 0, 1 }, new[] { P(1).score, P(1).hiScore });
		Assert.False(P(1).missSW);
		AdStanderdSignalScript ad = One<AdStanderdSignalScript>();
		P(1).overLine = 0;
		Run("rclick 10 10", "wait 40");
		Press("title");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(ad.ShowInterstitialSW);
	}

	[Fact]
	public void AClassicClearBringsComboSpheres() {
		Start("Classic", "wait 3", "key z");
		// With overLine at 19, a Classic clear adds exactly one sphere above y 15 and does not
		// count as a miss.
		P(1).overLine = 19;
		FillAndDrop(P(1));
		Run("wait 2");
		Assert.Single(P(1).blocks, b => b.name == "Sphere(Clone)" && b.position.y > 15);
		Assert.False(P(1).missSW);
	}

	[Fact]
	public void TheFixBlockComesAfterThirtySecondsOfPlay() {
		// Waits of 1790 and 1810 frames fall on either side of the frame at which the fix block
		// appears.
		Start("Game", "wait 1790");
		Assert.DoesNotContain(P(1).blocks, b => b.name == "FixBlock(Clone)");
		Run("wait 20");
		Assert.Single(P(1).blocks, b => b.name == "FixBlock(Clone)");
	}
}
