// The start: the game opens at its Menu and takes one command a line until quit or end of input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Commands.Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Commands.Run(line);
		if (!Engine.quit) Application.Quit();
	}
}
