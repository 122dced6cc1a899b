// The start: plays the game from commands typed one a line (see README.md).
// An optional argument picks the language: 0 English, 1 Vietnamese.
using System;

class Program
{
	static void Main(string[] args)
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Player.Start(args.Length > 0 ? int.Parse(args[0]) : 0, null);
		string line;
		while ((line = Console.ReadLine()) != null && Player.Run(line)) { }
	}
}
