using System;
using System.IO;

// What an action prints: the stand-ins print what is drawn, played and shown.
static class Printed
{
	public static string By(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
