/*
 * Plays one-player games on the Game and Gravity levels by feeding scripted input lines (keys,
 * mouse, touch, tilt and waits) and reading block and field state from the player 1 ClearChecker.
 * Each test starts a fresh level with Start and then alternates Run commands with assertions, so
 * the wait counts decide what has landed or been removed by each check. A landing is forced either
 * by a right click or by moving the block below the field. Clears are set up with FillAndDrop from
 * Play, which fills the rest of row 0 before the drop.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// 1P play on the Game and Gravity levels: controls, landing, regrouping, colours, next block swap.
public class GameTests : Play {
	[Fact]
	public void KeysMoveTurnAndDropTheBlockInsideTheField() {
		Start("Game", "wait 3");
		ClearChecker c = P(1);
		Transform block = c.controlBlockObj;
		Run("key right 20");
		// Compared to one decimal place, so x must still round to 0 after twenty frames of the
		// right key.
		Assert.Equal(0, block.position.x, 1);
		Run("key left 300");
		// After 300 frames of the left key the block rests against the left side: its x is -5 plus
		// the first AngleLeft offset of its shape, to three decimals.
		Assert.Equal(-5 + c.controlBlockSC.AngleLeft[0], block.position.x, 3);
		Run("key z");
		Assert.Equal(270, block.localEulerAngles.z);
		Run("key down", "key down", "wait 40");
		// Two down keys and 40 frames land the block, so a new control block replaces it and its 4
		// cubes are in the field list.
		Assert.True(c.controlBlockObj != block && c.blocks.Count == 4);
	}

	[Fact]
	public void MouseAndTouchSteerTheBlock() {
		Start("Game", "wait 3");
		Transform block = P(1).controlBlockObj;
		Run("drag 240 400 100 0 20");
		// A 20-step horizontal drag moves the block right of -0.7 without turning it, while a
		// click and then a tap each change its angle.
		Assert.True(block.position.x > -0.7f && block.localEulerAngles.z == 0);
		Run("click 100 100");
		Assert.NotEqual(0, block.localEulerAngles.z);
		float z = block.localEulerAngles.z;
		Run("tap 100 100");
		Assert.NotEqual(z, block.localEulerAngles.z);
		Run("swipe 240 400 0 -90 3", "wait 40");
		Assert.NotEqual(block, P(1).controlBlockObj);
	}

	[Fact]
	public void ABlockThatFallsOutIsRemovedAndTheNextComes() {
		Start("Game", "wait 3");
		Transform block = P(1).controlBlockObj;
		// A y of -11 is below the field, and within 3 frames the block is destroyed and a new
		// control script is assigned.
		block.position = new Vector3(0, -11, 0);
		Run("wait 3");
		Assert.True(block == null && P(1).controlBlockSC != null);
	}

	[Fact]
	public void ALandedBlockFreezesJoinsTheFieldAndSounds() {
		// SoundON 2 is the setting read back as volume 0.4 for both the turn sound and the put
		// sound.
		PlayerPrefs.SetInt("SoundON", 2);
		Start("Game", "wait 3");
		ClearChecker c = P(1);
		Transform block = c.controlBlockObj;
		Assert.Contains("sound turn 0.4", Run("key z"));
		Run("rclick 10 10", "wait 40");
		// A frozen block has lost its control script, has mass 1000, and each of its 4 cubes is
		// listed in the field, parented to it and on layer 8.
		Assert.Null(block.GetComponent<BlockControler>());
		Assert.Equal(1000, block.rigidbody.mass);
		Assert.Equal(4, c.blocks.Count);
		Assert.True(c.blocks.All(b => b.parent == block && b.gameObject.layer == 8));
		Assert.True(block.audio.isPlaying && block.audio.clip.name == "put");
		Assert.Equal(0.4f, block.audio.volume, 3);
	}

	[Fact]
	public void AClearCutsTheBlockAndEachCubeLeftFallsAlone() {
		Start("Game", "wait 3", "key z");
		ClearChecker c = P(1);
		Transform block = c.controlBlockObj;
		Transform[] cubes = c.controlBlockSC.childBlocks;
		FillAndDrop(c);
		Run("wait 20");
		Assert.True(block == null);
		// Cubes that were not cleared are the ones whose DeleteBox is still disabled. They get
		// their own rigidbody under GroupOnly, and 30 frames later they rest one per row from row
		// 0 up, so three such cubes have rounded y values 0, 1 and 2.
		Transform[] left = cubes.Where(b => b != null && !b.GetComponent<DeleteBox>().enabled).ToArray();
		Assert.NotEmpty(left);
		Assert.True(left.All(b => b.rigidbody != null && b.parent.name == "GroupOnly"));
		Run("wait 30");
		Assert.True(left.All(b => c.blocks.Contains(b)));
		Assert.Equal(Enumerable.Range(0, left.Length), left.Select(b => Mathf.RoundToInt(b.position.y)).OrderBy(r => r));
	}

	[Fact]
	public void NextBlocksShowTheirColourAndTheSecondIsGrey() {
		string blocks = Start("Game", "wait 5", "blocks");
		ClearChecker c = P(1);
		Assert.True(c.controlBlockSC.childBlocks.All(b => Program.Cell(b) == c.blockMasterSC.blockShape));
		// The backreference makes the four cell digits printed for next1 equal the digit in its
		// Block name, while next2 prints 7777, the grey cell.
		Assert.Matches(@"P1 next1 Block(\d)\(Clone\) \1\1\1\1\n", blocks);
		Assert.Matches(@"P1 next2 Block\d\(Clone\) 7777\n", blocks);
	}

	[Fact]
	public void TappingTheSecondSlotSwapsTheNextBlockWithSound() {
		PlayerPrefs.SetInt("SoundON", 1);
		Start("Game", "wait 3");
		BlockMasterScript next = GameObject.Find("Next1").GetComponentsInChildren(typeof(BlockMasterScript)).Cast<BlockMasterScript>().Single();
		BlockMasterScript second = GameObject.Find("Next2").GetComponentsInChildren(typeof(BlockMasterScript)).Cast<BlockMasterScript>().Single();
		// Screen point 427,480 hits the second slot. After the swap next1 shows cell 7, and once
		// the current block falls out, the second slot's block becomes the control block.
		Run("tap 427 480", "wait 2");
		Assert.True(next.childBlocks.All(b => Program.Cell(b) == 7));
		Assert.True(second.childBlocks.All(b => Program.Cell(b) == second.blockShape));
		Assert.Equal("change", One<AppearObject>().audio.clip.name);
		P(1).controlBlockObj.position = new Vector3(0, -11, 0);
		Run("wait 3");
		Assert.Equal(second.transform, P(1).controlBlockObj);
	}

	[Fact]
	public void GravityPushesLandedBlocksAgainstTheWallAndTheStageFollowsTheTilt() {
		Start("Gravity", "wait 3");
		Transform[] cubes = P(1).controlBlockSC.childBlocks;
		Run("rclick 10 10", "wait 40", "tilt 0 -1 0", "wait 300");
		// After the tilt and 300 frames, all cubes are on row 0 and the rightmost one is at x 4,
		// the last column of the -5 to 4 range.
		Assert.True(cubes.All(b => Mathf.RoundToInt(b.position.y) == 0) && Mathf.RoundToInt(cubes.Max(b => b.position.x)) == 4);
		Transform stage = GameObject.Find("Stage").transform;
		float z = stage.localEulerAngles.z;
		Run("wait 1");
		Assert.True(stage.localEulerAngles.z == z && Mathf.RoundToInt(z) == 270);	// settled, not stepping past
	}
}
