/*
 * Starts the Debug level through the shared Play helpers and uses frame counts from the start to
 * check that a copy grows and fades before it and a rigidbody box are destroyed, and that the
 * debug scripts print their lifecycle events and draw GUI labels.
 */
using UnityEngine;
using Xunit;

// Effects and debug tools on the Debug level.
public class DebugTests : Play {
	[Fact]
	public void EffectsGrowFadeAndGo() {
		Start("Debug", "wait 35");
		Transform copy = GameObject.Find("DeleteCopy").transform;
		Assert.True(copy.localScale.x > 1.2f && copy.renderer.material.color.a < 0.6f);
		Rigidbody box = Program.Find<Rigidbody>()[0];
		Assert.Equal(8, Program.Find<Rigidbody>().Count);
		Run("wait 40");
		Assert.True(copy == null);
		// The copy is checked gone after 75 frames in all, and the box only after 225.
		Run("wait 150");
		Assert.True(box == null);
	}

	[Fact]
	public void DebugScriptsPrintTheirEvents() {
		string printed = Printed(() => Start("Debug", "wait 45"));
		Assert.Contains("Awake\nOnEnable\n", printed);
		Assert.Contains("Start\n4\nWall (UnityEngine.Transform)\nBrick0 (UnityEngine.Transform)", printed);
		Assert.Contains("Box(Clone) (UnityEngine.BoxCollider)", printed);
		Run("swipe 100 100 30 40 3", "gui");
		Assert.Contains(GUI.drawn, d => d.what == "movePos:(30.0, 40.0)");
		Start("Game", "wait 1");
		Assert.Contains(GUI.drawn, d => d.kind == "Box" && d.what == "AppearObject");
	}
}
