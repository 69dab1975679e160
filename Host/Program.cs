using System;

// The start: does Unity's part for the game's scripts (see README).
public static class Program
{
	public static int Main(string[] args)
	{
		Console.WriteLine("Host: the game's scenes are not in the build yet.");
		return 0;
	}
}
