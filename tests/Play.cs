// Plays the scenes that example/ builds through the stand-in's frames and input, as a player would.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Supports scene tests: each test loads a scene, drives it by filling Engine's key and axis
/// collections and stepping frames, then reads back the ship, texts, image widths, canvases and tag
/// counts. The constructor clears those collections, the quit flag and PlayerPrefs so no test
/// inherits another's input or saved values, and disabled parallelization keeps tests from sharing
/// that static state at once.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Engine.axes.Clear();
		Engine.held.Clear();
		Engine.pressed.Clear();
		Engine.quit = false;
	}

	protected static Transform Ship { get { return GameObject.FindGameObjectWithTag("ship").transform; } }

	protected static void Load(string scene)
	{
		Engine.Load(scene);
		Engine.Frame();
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	protected static void FramesUntil(Func<bool> done)
	{
		// Gives up after 1000 frames even if the condition never holds, so the test goes on to its
		// checks instead of running forever.
		for (int i = 0; i < 1000 && !done(); i++) Engine.Frame();
	}

	protected static void Press(string key)
	{
		Engine.pressed.Add(key);
		Engine.Frame();
	}

	protected static void Axis(string name, float value, int frames)
	{
		Engine.axes[name] = value;
		Frames(frames);
		// Resets the axis to 0 afterwards so the value does not carry into later frames.
		Engine.axes[name] = 0;
	}

	protected static T One<T>() where T : Object
	{
		// Single throws unless exactly one object of T exists.
		return Object.FindObjectsOfType<T>().Single();
	}

	protected static string Text(string name)
	{
		return Object.FindObjectsOfType<Text>().Single(t => t.gameObject.name == name).text;
	}

	protected static float Width(string name)
	{
		return Object.FindObjectsOfType<Image>().Single(i => i.gameObject.name == name).rectTransform.rect.width;
	}

	protected static string Canvases()
	{
		return string.Join(",", Object.FindObjectsOfType<Canvas>().Select(c => c.gameObject.name));
	}

	protected static int Count(string tag)
	{
		return GameObject.FindGameObjectsWithTag(tag).Length;
	}

	protected static void ShootBothMeteors()
	{
		Press("Fire1");
		Frames(20);
		Press("Fire1");
		Frames(70);
	}

	// Under the shield, flies over the cannon, drops a bomb on it, flies on clear of the blast and sets it off.
	protected static void BombCannon()
	{
		Press("R");
		Engine.held.Add("LeftShift");
		FramesUntil(() => Ship.position.z < -118);
		Press("Mouse1");
		FramesUntil(() => Ship.position.z < -140);
		Engine.held.Remove("LeftShift");
		Axis("Bomb", -1, 1);
		Frames(3);
	}
}
