// The start: does the host's part for the game's scripts on the Unity stand-in. It builds each scene
// in code, runs one line of standard input a frame (or `wait N` frames) and prints what the game shows.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		// The fixed culture makes float.Parse read a dot as the decimal point and makes Show print
		// numbers with a dot, whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Open("Splash");
		string line;
		// The loop ends at the end of input, or once Application.Quit has set Host.quit. Show runs
		// once per input line, so `wait 50` prints only the state after all 50 frames.
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			Step(line);
			Show();
		}
	}

	public static void Open (string scene)
	{
		// Start methods lay out their controls from Screen, so the size is set before the scene
		// loads. For example, SmallCarControlScript's ControlRect becomes (0, 432, 384, 288).
		Screen.width = 1280;
		Screen.height = 720;
		// Host.Load calls Build, so Build must be assigned first.
		Host.Build = Build;
		Host.Load(scene);
	}

	// Lines: empty, `wait N`, `tap X Y` (y from the top), `key NAME`, `axis NAME VALUE`, `touch PHASE X Y` (y from the bottom).
	public static void Step (string line)
	{
		// RemoveEmptyEntries lets repeated spaces through. An empty line leaves p empty, so it
		// matches no case and still runs one frame.
		var p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var frames = 1;
		switch (p.Length > 0 ? p[0] : "")
		{
			case "wait": frames = int.Parse(p[1]); break;
			// The click is taken by the first control that contains it, and Host.Frame clears it
			// after OnGUI, so a tap lasts one frame.
			case "tap": Input.click = new Vector2(float.Parse(p[1]), float.Parse(p[2])); break;
			case "key": Input.keys.Add(Enum.Parse<KeyCode>(p[1])); break;
			// Every word between the command and the last word forms the axis name, so "axis Mouse
			// X 1" sets axes["Mouse X"] to 1.
			case "axis": Input.axes[string.Join(" ", p, 1, p.Length - 2)] = float.Parse(p[p.Length - 1]); break;
			case "touch":
				// Each touch line replaces any earlier touches. Host.Frame empties them at the end
				// of the frame, so a touch holds for one frame only.
				Input.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase>(p[1]), position = new Vector2(float.Parse(p[2]), float.Parse(p[3])) } };
				break;
		}
		for (var i = 0; i < frames; i++)
			Host.Frame();
	}

	static void Build (string scene)
	{
		var go = new GameObject(scene);
		// Names must match exactly as the scripts load them, including "LEvels" with its capital
		// E. Any other name gives an object with only a Transform.
		if (scene == "Splash")
		{
			go.AddComponent<Delay_Screen>();
			go.AddComponent<AdmobInterstitial>();
		}
		else if (scene == "Menu")
		{
			go.AddComponent<AudioSource>();
			var menu = go.AddComponent<MenueScript>();
			menu.BG = new Texture2D { name = "BG" };
			menu.HelpTexture = new Texture2D { name = "Help" };
		}
		else if (scene == "LEvels")
			go.AddComponent<LevelControl>().LoadingTex = new Texture2D { name = "Loading" };
		else if (scene.StartsWith("Level"))
		{
			// The wheel colliders and wheel meshes are separate objects wired into the drive
			// script's fields. Both cameras follow the car's transform.
			var car = new GameObject("Car");
			car.AddComponent<Rigidbody>();
			var drive = car.AddComponent<SmallCarControlScript>();
			drive.WheelFL = Wheel("FL", out drive.WheelFLTrans);
			drive.WheelFR = Wheel("FR", out drive.WheelFRTrans);
			drive.WheelRL = Wheel("RL", out drive.WheelRLTrans);
			drive.WheelRR = Wheel("RR", out drive.WheelRRTrans);
			go.AddComponent<GameManager>();
			var chase = new GameObject("ChaseCamera");
			chase.AddComponent<Camera>();
			chase.AddComponent<CarcCameraScript>().Car = car.transform;
			var orbit = new GameObject("OrbitCamera");
			orbit.AddComponent<Camera>();
			orbit.AddComponent<CameraControl>().target = car.transform;
		}
	}

	/// <summary>
	/// "FL", for example, gives a collider object "WheelFL" and a mesh object "WheelMeshFL".
	/// </summary>
	static WheelCollider Wheel (string name, out Transform mesh)
	{
		mesh = new GameObject("WheelMesh" + name).transform;
		return new GameObject("Wheel" + name).AddComponent<WheelCollider>();
	}

	static void Show ()
	{
		// GUI.drawn is cleared at the start of each OnGUI pass, so it lists the frame's second
		// pass. Objects without a wheel collider or camera print nothing.
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (var drawn in GUI.drawn)
			Console.WriteLine("  gui " + drawn);
		foreach (var o in Host.objects)
		{
			var wheel = o.GetComponent<WheelCollider>();
			if (wheel)
				Console.WriteLine("  {0}: motor {1:F2} brake {2:F2} steer {3:F2}", o.name, wheel.motorTorque, wheel.brakeTorque, wheel.steerAngle);
			var cam = o.GetComponent<Camera>();
			if (cam)
				Console.WriteLine("  {0}: position {1} rotation {2} fov {3:F2}", o.name, cam.transform.position, cam.transform.eulerAngles, cam.fieldOfView);
		}
	}
}
