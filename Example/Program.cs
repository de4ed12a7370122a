using System;

/// <summary>
/// Starts at l_Menu (or the level given), then runs one command a line from standard input and
/// prints what its frames produced.
/// </summary>
public static class Program
{
	public static void Main(string[] aArguments)
	{
		Host tempHost = new Host(aArguments.Length > 0 ? aArguments[0] : "l_Menu");
		Console.Write(tempHost.Run("frames 1"));
		for (string tempLine = Console.ReadLine(); tempLine != null && !tempHost.mQuit; tempLine = Console.ReadLine())
		{
			Console.Write(tempHost.Run(tempLine));
		}
	}
}
