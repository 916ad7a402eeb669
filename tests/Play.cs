/*
 * Base class for the test classes. Its constructor resets saved prefs, tilt and time scale, and
 * its helpers start a level, feed text commands to Program.Do and return their joined output, find
 * components, and press drawn GUI items at their centre. Parallel runs are turned off because the
 * helpers share static state such as PlayerPrefs, GUI.drawn and the console writer.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's levels as a fresh install.
public class Play {
	public Play() {
		PlayerPrefs.DeleteAll();
		Input.acceleration = Vector3.zero;
		Time.timeScale = 1;
	}

	protected static string Start(string level, params string[] lines) {
		Program.Start(level, 1);
		return Run(lines);
	}
	protected static string Run(params string[] lines) { return string.Join("\n", lines.Select(Program.Do)); }
	protected static string Printed(Action play) {
		StringWriter o = new StringWriter();
		Console.SetOut(o);
		play();
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		return o.ToString();
	}

	protected static T One<T>() where T : Component { return Program.Find<T>()[0]; }
	protected static ClearChecker P(int player) { return Program.Find<ClearChecker>().First(c => c.player == player); }
	protected static GUIDrawn Drawn(string what) { return GUI.drawn.First(d => d.what == what); }
	protected static string Press(string what) {
		Rect r = Drawn(what).rect;
		// Clicks the centre of the drawn rect, so a rect at 100,200 sized 40x20 is clicked at 120
		// 210.
		return Run("click " + (r.x + r.width / 2) + " " + (r.y + r.height / 2));
	}
	protected static string Tap(Vector3 p) { return Run("tap " + Program.ScreenPoint(p)); }

	// fills row 0 beside the falling block's lowest cubes with cubes of the field, then drops the block
	protected static string FillAndDrop(ClearChecker c) {
		Transform[] cubes = c.controlBlockSC.childBlocks;
		float low = cubes.Min(b => b.position.y);
		int i = 0;
		for (int x = -5; x < 5; x++)
			if (!cubes.Any(b => b.position.y == low && Mathf.RoundToInt(b.position.x) == x)) {
				Transform s = (Transform)UnityEngine.Object.Instantiate(c.masterSC.AppearObjectSC[0].blockSphere, new Vector3(x, 0, 0), Quaternion.identity);
				s.tag = "Block1P";
				c.newBlock[i++] = s;
			}
		return Run("rclick 10 10", "wait 40");
	}
}
