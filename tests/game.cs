// Drives the game as the start does: scene 0 built by the host, typed commands as touches.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's stand-in and the scripts keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class game
{
	/// <summary>A new start of the program with a PlayerPrefs file of its own, holding the saved lines given.</summary>
	public static void start(params string[] saved)
	{
		var file = Path.GetTempFileName();
		File.WriteAllLines(file, saved);
		Environment.SetEnvironmentVariable("PLAYERPREFS", file);
		restart();
	}

	/// <summary>The program started again on the same saved progress: every static field back to its first value.</summary>
	public static unsafe void restart()
	{
		foreach (var assembly in new[] { typeof(playergo).Assembly, typeof(GameObject).Assembly })
			foreach (var type in assembly.GetTypes())
			{
				if (type.IsGenericTypeDefinition) continue;
				foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!field.IsLiteral && !field.IsInitOnly) field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				// The static constructor's body, run again: reflection's Invoke runs it only once.
				if (type.TypeInitializer != null) ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
			}
		host.boot();
	}

	public static void @do(params string[] commands)
	{
		foreach (var command in commands) host.run(command);
	}

	/// <summary>What the speaker and the log wrote while the commands ran.</summary>
	public static string heard(params string[] commands)
	{
		var was = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { @do(commands); }
		finally { Console.SetOut(was); }
		return output.ToString();
	}

	public static GameObject find(string name) { return Engine.objects.Find(o => o.name == name); }

	public static string text(string name) { return find(name).GetComponent<Text>().text; }

	public static float fill(string name) { return find(name).GetComponent<Image>().fillAmount; }

	/// <summary>A copy of one of the game's prefabs, put where the test needs it.</summary>
	public static GameObject place(GameObject prefab, float x, float y, float z)
	{
		var copy = UnityEngine.Object.Instantiate(prefab);
		copy.transform.position = new Vector3(x, y, z);
		return copy;
	}

	/// <summary>A block in the player's cell: the run ends with the last life, then the zombies catch up and the fight starts.</summary>
	public static void crash()
	{
		@do("tap START", "wait 1");
		place(scene.player.blocks[4], 0, 1.5f, -50.5f);
		@do("wait 1");
		Assert.True(playergo.fight);
	}
}
