/*
 * Tests the scripts through the scene that Program.Build sets up, asserting on the static fields
 * it leaves. Load rebuilds the scene and clears CarControl.skip. Run advances time in 0.02 s
 * frames and clears held keys after each. Program, Time, Input, GUI and CarControl keep their
 * state in statics, so test parallelization is turned off below.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a fresh scene from the start's own Build and drives it frame by frame.
public class GameTests {
	
	static void Load(string level) {
		Program.Build(level);
		CarControl.skip = false;
	}
	static void Run(float seconds) {
		// Rounding gives whole frames, so 3.2 s is 160 frames and 0.02 s is 1, even where seconds
		// * 50 lands just below a whole number.
		for (int i = 0; i < Math.Round(seconds * 50); i++) {
			Application.RunFrame(0.02f);
			Input.held.Clear();
		}
	}
	static bool AiOn() {
		// True only if every opponent's single script, across both arrays, is enabled.
		return Program.fader.OpponentCars.Concat(Program.fader.OpponentCars2).All(o => ((Behaviour)o.GetComponent(typeof(MonoBehaviour))).enabled);
	}

	[Fact]
	public void IntroCameraPlaysEachTracksClips() {
		Load("Track2");
		Run(0.02f);
		Program.intro.SendMessage("playCamera4");
		Assert.Equal("track2CamAnim2", Program.intro.animation.playing);
		// After 3.2 s more the overlay is expected to be still off; another 0.1 s, and it is
		// expected on.
		Run(3.2f);
		Assert.False(Program.fader.gameObject.activeSelf);
		Run(0.1f);
		Assert.True(Program.fader.gameObject.activeSelf);
		Load("Track1");
		Program.intro.SendMessage("firstAnimCompleted");
		Assert.Null(Program.intro.animation.playing);
		// "Menu" is not a track, so no clip starts; the test expects none to play and the overlay
		// to stay off.
		Load("Menu");
		Program.intro.SendMessage("playCamera5");
		Run(1);
		Assert.Null(Program.intro.animation.playing);
		Assert.False(Program.fader.gameObject.activeSelf);
	}

	[Fact]
	public void HoldingSpaceSkipsTheIntro() {
		Load("Track1");
		Program.intro.SendMessage("turnShaderOn");
		Run(0.02f);
		// The key is held for the next frame only, because Run clears it.
		Input.held.Add(KeyCode.Space);
		Run(0.02f);
		Assert.True(CarControl.skip && Program.fader.gui.activeSelf);
		Assert.False(Program.fader.gameObject.activeSelf || Program.fader.enabled || Program.fader.guiTexture.enabled);
		Assert.False(Program.intro.gameObject.activeSelf || Program.fader.skipbtn.activeSelf);
	}

	/// <summary>
	/// Returns how many 0.02 s frames pass after the demo clip is stopped until the main camera
	/// turns on, giving up after 1000.
	/// </summary>
	static int FramesToRace(string level, string demo) {
		Load(level);
		Program.intro.SendMessage("turnShaderOn");
		// By 4.9 s the overlay is expected almost clear, by 6.1 s more than half opaque, and by
		// 7.6 s the demo clip playing.
		Run(4.9f);
		Assert.True(Program.fader.guiTexture.color.a < 0.01f);
		Run(1.2f);
		Assert.True(Program.fader.guiTexture.color.a > 0.5f);
		Run(1.5f);
		Assert.Equal(demo, Program.intro.animation.playing);
		// The demo clip is played once: stopped, it stays stopped.
		Program.intro.animation.Stop(demo);
		Run(0.5f);
		Assert.Null(Program.intro.animation.playing);
		int frames = 0;
		for (; !Program.fader.MainCamera.activeSelf && frames < 1000; frames++)
			Run(0.02f);
		return frames;
	}

	[Fact]
	public void FaderRunsTheIntroToTheRace() {
		int track3 = FramesToRace("Track3", "track3DemoCam2");
		int track1 = FramesToRace("Track1", "DemoCamAnim2");
		// Track3 is expected to take 24 to 26 frames, about half a second, longer than Track1.
		Assert.InRange(track3 - track1, 24, 26);
		Assert.True(Program.fader.gui.activeSelf && Program.fader.pickups.activeSelf && AiOn());
		Assert.False(Program.intro.gameObject.activeSelf || Program.fader.skipbtn.activeSelf);
	}

	[Fact]
	public void SkipButtonStartsTheRace() {
		Load("Track1");
		Program.intro.SendMessage("turnShaderOn");
		Run(0.5f);
		Program.fader.skipDemo();
		Assert.True(CarControl.skip && Program.fader.MainCamera.activeSelf && AiOn());
		Assert.False(Program.fader.skipbtn.activeSelf);
		// After the skip, a further second of frames must leave the overlay alpha exactly where it
		// was.
		float alpha = Program.fader.guiTexture.color.a;
		Run(1);
		Assert.Equal(alpha, Program.fader.guiTexture.color.a);
	}

	[Fact]
	public void NeedleShowsTheCarsSpeed() {
		Load("Track1");
		GameObject.FindGameObjectWithTag("playerControl").rigidbody.velocity = new Vector3(0, 10, 0);
		Run(0.02f);
		// A speed of 10 along y is expected to turn the needle to 127.3 degrees, checked to 3
		// decimal places.
		Assert.Equal(127.3f, Program.speedo.needleSprite.localRotation.eulerAngles.z, 3);
	}

	[Fact]
	public void TextureScrollsAndWraps() {
		Load("Track1");
		Run(1.2f);
		Assert.Equal(0.6f, Program.turn.renderer.material.mainTextureOffset.x, 3);
		Run(1.2f);
		// The offset is 0.6 after 1.2 s but 0.2 after 2.4 s, not 1.2, which shows it wraps.
		Assert.Equal(0.2f, Program.turn.renderer.material.mainTextureOffset.x, 3);
	}

	[Fact]
	public void DialBoxIsCentred() {
		Load("Track1");
		Screen.width = 800;
		Screen.height = 600;
		Run(0.02f);
		// On an 800 by 600 screen, a 400 by 200 box is centred at (800 - 400) / 2 = 200 and (600 -
		// 200) / 2 = 200.
		Assert.Equal(new Rect(200, 200, 400, 200), GUI.lastBox);
	}

	[Fact]
	public void BothAwakesRestoreTimeScale() {
		Load("Track1");
		Time.timeScale = 0;
		Run(0.02f);
		Assert.Equal(1, Time.timeScale);
		Time.timeScale = 0;
		Program.intro.SendMessage("turnShaderOn");
		Run(0.02f);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FaderAwakeStretchesOverlayAndGathersAi() {
		Load("Track2");
		Program.intro.SendMessage("turnShaderOn");
		Run(0.02f);
		// The overlay is expected to cover the whole screen from the origin.
		Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), Program.fader.guiTexture.pixelInset);
		Assert.Equal<object>(Program.fader.OpponentCars.Select(o => o.GetComponent(typeof(AI_Script))), Program.fader.AIScript);
		Assert.Same(Program.fader.OpponentCars2[0].GetComponent(typeof(AI_Script1)), Program.fader.AIScript1[0]);
	}
}
