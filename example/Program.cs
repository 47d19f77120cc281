using System;
using System.Linq;
using UnityEngine;

// The start: plays the engine's part for the scripts in src/. It builds a track's scene as the
// editor would hold it, runs 30 seconds of frames and applies one input a second.
public static class Program {
	
	public static cameraAnimate intro;
	public static faderScreen fader;
	public static Speedo speedo;
	public static motorturn turn;

	public static void Build(string level) {
		// This must come first: setting the level name empties the scene, so any object built
		// before it would be lost.
		Application.loadedLevelName = level;
		GameObject car = new GameObject();
		car.tag = "playerControl";
		car.AddComponent<Rigidbody>();
		car.AddComponent<CarControl>();
		speedo = new GameObject().AddComponent<Speedo>();
		speedo.needleSprite = new GameObject().AddComponent<Transform>();
		GameObject wheel = new GameObject();
		wheel.AddComponent<Renderer>();
		turn = wheel.AddComponent<motorturn>();
		new GameObject().AddComponent<rotate>().needle = new Texture();

		GameObject cam = new GameObject();
		// Track1 to Track3 give 0 to 2, which picks the matching intro clip; any other level gives
		// -1, and the camera starts with no clip.
		int track = Array.IndexOf(new string[] { "Track1", "Track2", "Track3" }, level);
		Animation clips = cam.AddComponent<Animation>();
		if (track >= 0)
			clips.Play(new string[] { "camera3", "track2CamAnim1", "track3CamAnim1" }[track], PlayMode.StopAll);
		intro = cam.AddComponent<cameraAnimate>();

		GameObject screen = new GameObject();
		screen.SetActive(false);
		screen.AddComponent<GUITexture>().color = Color.black;
		fader = screen.AddComponent<faderScreen>();
		fader.MainCamera = Inactive();
		fader.AnimationCam = cam;
		fader.gui = Inactive();
		fader.pickups = Inactive();
		fader.skipbtn = new GameObject();
		// Every opponent script starts disabled; the arrays below are sized to match (two and one)
		// but left empty.
		fader.OpponentCars = new GameObject[] { Opponent<AI_Script>(), Opponent<AI_Script>() };
		fader.OpponentCars2 = new GameObject[] { Opponent<AI_Script1>() };
		fader.AIScript = new AI_Script[2];
		fader.AIScript1 = new AI_Script1[1];
		intro.fader = screen;
		intro.gui = fader.gui;
		intro.skipbtn = fader.skipbtn;
	}
	static GameObject Inactive() {
		GameObject o = new GameObject();
		o.SetActive(false);
		return o;
	}
	static GameObject Opponent<T>() where T : MonoBehaviour, new() {
		GameObject o = new GameObject();
		o.AddComponent<T>().enabled = false;
		return o;
	}

	public static void Main(string[] args) {
		Build(args[0]);
		for (int second = 0; second < 30; second++) {
			// Second 0 takes no input, because args[0] is the level.
			if (second >= 1 && second < args.Length)
				Apply(args[second]);
			for (int frame = 0; frame < 50; frame++) {
				Application.RunFrame(0.02f);
				// Held keys are cleared after every frame, so "space" counts as held only during
				// the first frame of its second.
				Input.held.Clear();
			}
			Print();
		}
	}

	static void Apply(string input) {
		float speed;
		int width, height;
		string[] size = input.Split('x');
		// A number is tried first, so "12" sets the car's x velocity to 12. "800x600" fails that
		// parse and sets the screen size. Any word not matched below is sent as a message to the
		// intro camera's components.
		if (float.TryParse(input, out speed))
			GameObject.FindGameObjectWithTag("playerControl").rigidbody.velocity = new Vector3(speed, 0, 0);
		else if (size.Length == 2 && int.TryParse(size[0], out width) && int.TryParse(size[1], out height)) {
			Screen.width = width;
			Screen.height = height;
		} else if (input == "space")
			Input.held.Add(KeyCode.Space);
		else if (input == "skip")
			fader.skipDemo();
		else
			intro.SendMessage(input);
	}

	static string On(bool on) {
		return on ? "on" : "off";
	}

	static void Print() {
		Rect box = GUI.lastBox;
		// Each opponent carries exactly one MonoBehaviour, its AI script, so the lookup by
		// MonoBehaviour reports whether that script is enabled.
		Console.WriteLine("{0,5:0.00}s clip={1} fader={2} alpha={3:0.00} main={4} gui={5} pickups={6} skipbtn={7} ai={8} skip={9} needle={10:0.0} offset={11:0.00} box={12},{13},{14},{15}",
			Time.time, intro.animation.playing ?? "-", On(fader.gameObject.activeSelf), fader.guiTexture.color.a,
			On(fader.MainCamera.activeSelf), On(fader.gui.activeSelf), On(fader.pickups.activeSelf), On(fader.skipbtn.activeSelf),
			string.Join("/", fader.OpponentCars.Concat(fader.OpponentCars2).Select(o => On(((Behaviour)o.GetComponent(typeof(MonoBehaviour))).enabled))),
			CarControl.skip, speedo.needleSprite.localRotation.eulerAngles.z, turn.offset.x, box.x, box.y, box.width, box.height);
	}
}
