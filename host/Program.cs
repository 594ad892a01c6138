// The start: does what Unity's player does. It boots scene 0, runs frames, and reads one typed
// command a line from standard input until quit, the end of input, or Application.Quit.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		World.Boot();
		World.Step();
		string line;
		while (!World.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (!Commands.Execute(line)) break;
		}
	}
}
