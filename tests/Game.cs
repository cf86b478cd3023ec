using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine and the scripts keep static state, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the player afresh in this process: the engine's and the scripts' statics back to their
// first values, the scores kept in a folder of the test's own, and what the game prints captured.
static class Game
{
	static StringWriter output;
	static int read;

	public static Player Start(string data = null, params string[] kept)
	{
		Reset(typeof(Engine).Assembly);
		Application.persistentDataPath = data ?? Directory.CreateTempSubdirectory().FullName;
		Reset(typeof(Score).Assembly);
		for (int i = 0; i < kept.Length; i += 2)
			DBCommon.PutValue(kept[i], kept[i + 1]);
		Console.SetOut(output = new StringWriter());
		read = 0;
		return new Player();
	}

	static void Reset(Assembly assembly)
	{
		foreach (Type type in assembly.GetTypes().Where(t => !t.ContainsGenericParameters)) {
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
				field.SetValue(null, null);
			// Reflection runs a type initializer only once, so its code is called directly.
			if (type.TypeInitializer != null)
				unsafe { ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())(); }
		}
	}

	// Runs the commands and returns what the game printed since the last call.
	public static string Play(this Player player, params string[] commands)
	{
		foreach (string command in commands)
			player.Run(command);
		string printed = output.ToString().Substring(read);
		read += printed.Length;
		return printed;
	}

	public static bool Shown(string image)
	{
		GameObject o = GameObject.Find(image);
		return o != null && o.guiTexture.enabled;
	}

	public static string Text(string name)
	{
		return GameObject.Find(name).guiText.text.Trim();
	}

	public static Vector3 Position(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	// The texts of the buttons drawn in the last frame by one script.
	public static string[] Buttons(string script)
	{
		return GUILayout.drawn.Where(b => b.script.GetType().Name == script).Select(b => b.label).ToArray();
	}
}
