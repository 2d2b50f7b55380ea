// The host: plays the part of the Unity player. Loads scene 0 (or the one named) and reads commands, one a line.
using System;
using System.Globalization;

public static class Program
{
	public static void Main(string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Commands.Start(args.Length > 0 ? string.Join(" ", args) : "0");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try { if (!Commands.Run(line)) break; }
			catch (Exception e) { Console.WriteLine(line + ": " + e.Message); }
		}
	}
}
