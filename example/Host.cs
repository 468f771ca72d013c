using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds the scene in code as the engine would load it, with the inspector values,
/// and runs the frame loop (Update, then OnGUI, 0.02 s a frame) on the commands `click X Y` and `wait S`.
/// </summary>
public static class Host {
	// The numbers from the top clockwise.
	static readonly int[] numbers = {20, 1, 18, 4, 13, 6, 10, 15, 2, 17, 3, 19, 7, 16, 8, 11, 14, 9, 12, 5};

	public static void Main() {
		var g = Build();
		string line;
		while((line = Console.ReadLine()) != null) Console.WriteLine(Command(g, line));
	}

	public static game Build() {
		GameObject.scene.Clear();
		AudioSource.played.Clear();
		Time.deltaTime = 0.02f;
		Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
		Camera.main.transform.position = new Vector3(0, 0, -10);
		Camera.main.orthographicSize = 2.5f;
		var g = new GameObject("Game").AddComponent<game>();
		g.gameObject.AddComponent<AudioSource>();
		g.cpuCods = new string[21];
		// Number i is centred at 90 - 18 i degrees, counterclockwise from +x.
		for(var i = 0; i < 20; i++) {
			var n = numbers[i];
			var a = 90 - 18 * i;
			Segment(n, 1, 0.159f, 0.99f, a - 9, a + 9);
			Segment(3 * n, 3, 0.99f, 1.07f, a - 9, a + 9);
			Segment(n, 1, 1.07f, 1.62f, a - 9, a + 9);
			Segment(2 * n, 2, 1.62f, 1.70f, a - 9, a + 9);
			// The screen points of the middle of single, double and treble n, x and y of each as three digits.
			g.cpuCods[n] = ScreenCode(1.345f, a) + ScreenCode(1.66f, a) + ScreenCode(1.03f, a);
		}
		Segment(25, 1, 0.0635f, 0.159f, 0, 360);
		Segment(50, 2, 0, 0.0635f, 0, 360);
		// The wall behind the board catches the darts that miss it.
		new GameObject("Wall").AddComponent<MeshCollider>().sharedMesh = new Mesh {
			vertices = new[] { new Vector3(-10, -10, 0.5f), new Vector3(10, -10, 0.5f), new Vector3(10, 10, 0.5f), new Vector3(-10, 10, 0.5f) },
			triangles = new[] { 0, 1, 2, 0, 2, 3 }
		};
		new GameObject("TargetPoint");
		new GameObject("OffsetPoint");
		new GameObject("DSP").transform.position = new Vector3(0, -1, -5);
		g.p1Darts = Darts("p1", -2.5f);
		g.p2Darts = Darts("p2", 2.5f);
		g.p1d1s = new GameObject("p1d1s").transform;
		g.p1d2s = new GameObject("p1d2s").transform;
		g.p1d3s = new GameObject("p1d3s").transform;
		g.p2d1s = new GameObject("p2d1s").transform;
		g.p2d2s = new GameObject("p2d2s").transform;
		g.p2d3s = new GameObject("p2d3s").transform;
		// Placeholder art and sounds, each under its field's name.
		foreach(var f in typeof(game).GetFields()) {
			if(f.FieldType == typeof(Texture2D)) f.SetValue(g, new Texture2D { name = f.Name });
			if(f.FieldType == typeof(AudioClip)) f.SetValue(g, new AudioClip { name = f.Name });
		}
		g.gSkin = new GUISkin { name = "gSkin" };
		g.playerNum = Digits("p");
		g.cpuNum = Digits("c");
		g.tempNum = Digits("t");
		g.throwSpeed = 2;
		g.delayTime = 1;
		g.aimHSpeed = 0.5f;
		g.aimVSpeed = 0.5f;
		g.fallSpeed = 1;
		g.fallRotation = new Vector3(90, 0, 180);
		g.cpuThrowDelay = 1;
		g.Awake();
		g.Start();
		return g;
	}

	/// <summary>
	/// Runs one command and returns what the last frame drew and the clips played since the command before.
	/// </summary>
	public static string Command(game g, string line) {
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 3 && w[0] == "click") {
			Input.mousePosition = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), 0);
			Input.mouseUp = true;
			Frame(g);
			Input.mouseUp = false;
		} else if(w.Length == 2 && w[0] == "wait") {
			for(var i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Time.deltaTime); i > 0; i--) Frame(g);
		}
		var printed = "screen: " + string.Join(" ", GUI.drawn) + "\nsound: " + string.Join(" ", AudioSource.played);
		AudioSource.played.Clear();
		return printed;
	}

	static void Frame(game g) {
		g.Update();
		GUI.drawn.Clear();
		g.OnGUI();
	}

	// A scoring segment: the ring sector from radius r0 to r1 and angle a0 to a1 (degrees) in the plane z = 0.
	static void Segment(int value, int multy, float r0, float r1, float a0, float a1) {
		var o = new GameObject("field" + value);
		o.tag = "scorefield";
		var steps = (int)Math.Ceiling((a1 - a0) / 3);
		var v = new Vector3[2 * steps + 2];
		var t = new int[6 * steps];
		for(var k = 0; k <= steps; k++) {
			var a = a0 + (a1 - a0) * k / steps;
			v[2 * k] = Polar(r0, a);
			v[2 * k + 1] = Polar(r1, a);
			if(k < steps) new[] { 2 * k, 2 * k + 1, 2 * k + 3, 2 * k, 2 * k + 3, 2 * k + 2 }.CopyTo(t, 6 * k);
		}
		o.AddComponent<MeshCollider>().sharedMesh = new Mesh { vertices = v, triangles = t };
		var f = o.AddComponent<@field>();
		f.fieldValue = value;
		f.multy = multy;
	}

	static string ScreenCode(float r, double degrees) {
		var p = Camera.main.WorldToScreenPoint(Polar(r, degrees));
		return Math.Round(p.x).ToString("000") + Math.Round(p.y).ToString("000");
	}

	// The board's point at radius r and an angle in degrees, counterclockwise from +x.
	static Vector3 Polar(float r, double degrees) {
		var a = degrees * Math.PI / 180;
		return new Vector3((float)(r * Math.Cos(a)), (float)(r * Math.Sin(a)), 0);
	}

	static GameObject[] Darts(string side, float x) {
		var darts = new GameObject[3];
		for(var k = 0; k < 3; k++) {
			darts[k] = new GameObject(side + "dart" + (k + 1));
			darts[k].transform.position = new Vector3(x + 0.2f * k, -2, -1);
		}
		return darts;
	}

	static Texture2D[] Digits(string side) {
		var digits = new Texture2D[10];
		for(var d = 0; d < 10; d++) digits[d] = new Texture2D { name = side + d };
		return digits;
	}
}
