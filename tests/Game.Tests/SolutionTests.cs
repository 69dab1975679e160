/*
 * Loads the Solution assembly, calls its static non-public Main with console input and output
 * redirected, and compares the captured text with expected grids where some cells became X.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

[Collection("Console")]
public class SolutionTests
{
	static string Run(string input)
	{
		TextReader oldIn = Console.In;
		TextWriter oldOut = Console.Out;
		StringWriter output = new StringWriter();
		try
		{
			Console.SetIn(new StringReader(input));
			Console.SetOut(output);
			Type solution = Assembly.Load("Solution").GetType("Solution");
			solution.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
		}
		finally
		{
			Console.SetIn(oldIn);
			Console.SetOut(oldOut);
		}
		// Carriage returns are stripped so the newline-only expected strings match on any
		// platform.
		return output.ToString().Replace("\r", "");
	}

	[Fact]
	public void MarksInteriorCellsLargerThanTheirFourNeighbours()
	{
		Assert.Equal("1112\n1X12\n18X2\n1234\n", Run("4\n1112\n1912\n1892\n1234\n"));
	}

	[Fact]
	public void SmallGridMarksNothing()
	{
		Assert.Equal("91\n19\n", Run("2\n91\n19\n"));
	}
}
