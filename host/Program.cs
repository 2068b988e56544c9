// The start: registers the scene builders, loads Splash (the first scene) and runs the player's
// commands, one a line, from a file given as the argument or from standard input.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		using (TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In)
			Run(input);
		return 0;
	}

	public static void Run(TextReader input)
	{
		// Receipts are checked by the local stand-in unless the setting GAME_RECEIPT_URL names a server.
		bool ownReceiptServer = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_RECEIPT_URL"));
		if (ownReceiptServer) Environment.SetEnvironmentVariable("GAME_RECEIPT_URL", ReceiptServer.Start());
		Scenes.Register();
		Engine.SceneBuilt = (scene, created) => Linker.Link(created);
		Engine.LoadScene("Splash");
		string line;
		while (!Engine.HasQuit && (line = input.ReadLine()) != null)
		{
			int hash = line.IndexOf('#');
			if (hash >= 0) line = line.Substring(0, hash);
			line = line.Trim();
			if (line.Length == 0) continue;
			Console.WriteLine("> " + line);
			try { Commands.Run(line); }
			catch (Exception e) { Console.WriteLine("! " + e.Message); }
		}
		Engine.Quit();
		if (ownReceiptServer)
		{
			ReceiptServer.Stop();
			Environment.SetEnvironmentVariable("GAME_RECEIPT_URL", null);
		}
	}
}
