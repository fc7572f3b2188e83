using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Opens a scene as the start builds it, with fresh saved preferences and no input held.
public abstract class Scene
{
	protected readonly StringWriter output = new StringWriter();
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

	protected Scene ()
	{
		Console.SetOut(output);
		PlayerPrefs.Use(prefs);
		Input.axes.Clear();
	}

	protected static void Open (string scene, params string[] lines)
	{
		Program.Open(scene);
		Run(lines);
	}

	protected static void Run (params string[] lines)
	{
		foreach (var line in lines)
			Program.Step(line);
	}

	protected static T Get<T> () where T : Component
	{
		return Host.objects.Select(o => o.GetComponent<T>()).First(c => c);
	}

	protected static void Near (Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", was " + actual);
	}

	protected static void LooksAt (Vector3 target, Transform eye)
	{
		var d = target - eye.position;
		Near(d * (1 / d.magnitude), eye.forward);
	}
}
