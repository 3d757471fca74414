// The start: the game server stand-in on loopback, the splash scene, then one command a line.
using System;
using UnityEngine;

public static class Program
{
	/// <summary>Points GAME_SERVER at a new server stand-in unless it is set; registers the scenes and loads the splash.</summary>
	public static GameServer Boot()
	{
		GameServer server = null;
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER")))
		{
			server = new GameServer();
			Environment.SetEnvironmentVariable("GAME_SERVER", server.Start());
		}
		Engine.Reset();
		Scenes.Register();
		Engine.LoadScene("splash");
		return server;
	}

	public static int Main(string[] args)
	{
		GameServer server = Boot();
		Console.WriteLine("[server] " + Environment.GetEnvironmentVariable("GAME_SERVER"));
		Engine.Run(Commands.Settle);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if (!Commands.Run(line)) break;
		}
		PlayerPrefs.Save();
		server?.Stop();
		return 0;
	}
}
