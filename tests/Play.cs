using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one scene for the whole process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scene as a player would, and reads what the screen shows.</summary>
static class Play
{
	/// <summary>A new game: no saved progress, the scene loaded and on the menu.</summary>
	public static void NewGame()
	{
		PlayerPrefs.DeleteAll();
		Scene.Load();
	}

	/// <summary>A new game past the tutorial, at round num (1 to 5) of a level, started from the menu's Play.</summary>
	public static void Round(int block, int level, int num)
	{
		NewGame();
		gameMenu m = Scene.Menu;
		m.levflag[0] = true;
		m.current_blockindex = block;
		m.current_level = level;
		m.current_levelNum = num;
		m.Round_num = m.level_name.Take(block).Sum(l => l.Length * 5) + level * 5 + num - 1;
		Scene.Click("PlayBtn_click");
		Scene.Run(2);
	}

	/// <summary>A swipe, then a player's pause of a second.</summary>
	public static void Swipe(params int[] tiles)
	{
		Scene.Swipe(tiles);
		Scene.Run(1);
	}

	/// <summary>A button, then a player's pause of a second.</summary>
	public static void Click(string handler)
	{
		Scene.Click(handler);
		Scene.Run(1);
	}

	public static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

	/// <summary>The tiles on the screen, as the example prints them, without the stars of lit tiles.</summary>
	public static string Board { get { return Scene.Screen().Split('\n').First(l => l.StartsWith("board:")).Trim().Replace("*", ""); } }

	public static Vector3 At(int tile) { return Scene.Tile(tile).transform.localPosition; }

	public static string State(string name) { return GameObject.Find(name).GetComponent<Animator>().state; }

	public static T Field<T>(string name)
	{
		return (T)typeof(gameScript).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(Scene.Game);
	}
}
