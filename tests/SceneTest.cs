using System;
using System.IO;
using System.Linq;
using IAPC.Android.Core;
using UnityEngine;
using Xunit;

// The engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a scene as the host does and drives it with the host's own commands.
public abstract class SceneTest
{
	readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		IAPCross.Instance = new IAPCross();
	}

	protected string Output { get { return output.ToString(); } }
	protected int Count(string text) { return Output.Split(text).Length - 1; }

	protected static void Load(string scene) { Program.Load(scene); }
	protected static void Run(params string[] lines) { foreach (string line in lines) Program.Run(line); }
	protected static bool Active(string path) { return GameObject.Find(path) != null; }
	protected static T Get<T>(string path) where T : Component { return GameObject.Find(path).GetComponent<T>(); }
	protected static Transform At(string path) { return GameObject.Find(path).transform; }

	// The objects under the path that are active, by name.
	protected static string[] ActiveChildren(string path)
	{
		Transform parent = At(path);
		return Enumerable.Range(0, parent.childCount).Select(parent.GetChild).Where(c => c.gameObject.activeSelf).Select(c => c.name).ToArray();
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", got " + actual);
	}
}
