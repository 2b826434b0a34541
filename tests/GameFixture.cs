using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scene afresh: the game's statics back to what their initializers
/// gave them, the engine's scene, time, tweens and kept exceptions emptied.</summary>
public static class Play
{
	static readonly List<KeyValuePair<FieldInfo, object>> firstValues = new List<KeyValuePair<FieldInfo, object>>();

	// The runtime runs a type initializer only once, so the values it gave are kept before any test
	// runs, and each load puts fresh copies of them back.
	[ModuleInitializer]
	internal static void KeepFirstValues()
	{
		foreach (Type type in typeof(MainGame).Assembly.GetTypes())
		{
			if ((type.Namespace != null && type.Namespace != "bramevo") || type.IsGenericTypeDefinition || type.IsDefined(typeof(CompilerGeneratedAttribute), false))
				continue;
			RuntimeHelpers.RunClassConstructor(type.TypeHandle);
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) firstValues.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
		}
	}

	static object Copy(object value)
	{
		if (value is Array array) return array.Clone();
		if (value is IList list) return Activator.CreateInstance(value.GetType(), list);
		return value;
	}

	public static void Load(int seed = 0)
	{
		foreach (KeyValuePair<FieldInfo, object> first in firstValues) first.Key.SetValue(null, Copy(first.Value));
		Engine.Reset(seed);
		GameScene.Build();
	}

	/// <summary>Plays one command as the player types it and returns the answer.</summary>
	public static string Do(string command) { return Host.Execute(command); }

	public static GameObject Find(string path) { return Host.Find(path); }
	public static T Get<T>(string path) { return Host.Find(path).GetComponent<T>(); }
	public static string Text(string path) { return Get<UILabel>(path).text; }

	public static void NoScriptThrew() { Assert.Empty(Engine.Exceptions); }
}
