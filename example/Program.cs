// The start: does the engine's part. It builds the scenes, runs frames and reads the player's
// input as typed commands, one a line, from standard input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.output = Console.WriteLine;
		Scenes.Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			try
			{
				Commands.Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e);
			}
		}
	}
}
