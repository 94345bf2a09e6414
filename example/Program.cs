// Starts the game: loads the scene, prints the screen, then takes a player's commands from standard input,
// one a line, and after each runs a second of frames and prints the screen again.
//   swipe N N ...   a finger from tilesN over the next tiles
//   click NAME      the button handler NAME (gameMenu's or gameScript's)
//   drag NAME DX    a drag of DX units on the scroll view NAME (ScrollPage, ScrollPage1)
//   wait S          frames for S seconds
using System;
using System.Globalization;
using System.Linq;

Scene.Load();
Console.Write(Scene.Screen());
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	Console.WriteLine("> " + line.Trim());
	float seconds = 1f;
	try
	{
		switch (words[0])
		{
			case "swipe": Scene.Swipe(words.Skip(1).Select(int.Parse).ToArray()); break;
			case "click": Scene.Click(words[1]); break;
			case "drag": Scene.Drag(words[1], float.Parse(words[2], CultureInfo.InvariantCulture)); break;
			case "wait": seconds = float.Parse(words[1], CultureInfo.InvariantCulture); break;
			default: throw new ArgumentException("commands: swipe N N ..., click NAME, drag NAME DX, wait S");
		}
	}
	catch (Exception e)
	{
		Console.WriteLine("error: " + e.Message);
		continue;
	}
	Scene.Run(seconds);
	Console.Write(Scene.Screen());
}
