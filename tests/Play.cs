using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example as a user would and returns what it printed
static class Play
{
	public static string Run(string command)
	{
		return Capture(() => Program.Main(command.Split(' ')));
	}

	// More steps in the scene that runs
	public static string Then(string steps)
	{
		// This continues the running scene without calling Program.Main again.
		return Capture(() => Array.ForEach(steps.Split(' '), Scenes.Step));
	}

	static string Capture(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			run();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
