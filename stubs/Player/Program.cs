// Stand-in for the Unity player: starts the client from its first scene and runs frames of 1/30 s.
// Usage: Player [--frames N] [--port P]   (no --frames: runs until the client quits)
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		int frames = int.MaxValue, port = 7001;
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--frames") frames = int.Parse(args[++i]);
			else if (args[i] == "--port") port = int.Parse(args[++i]);
		}
		string checkout = Host.FindCheckout(AppContext.BaseDirectory) ?? Host.FindCheckout(Directory.GetCurrentDirectory());
		if (checkout == null)
		{
			Console.Error.WriteLine("Game.sln not found above " + AppContext.BaseDirectory + " or the current folder");
			return 1;
		}
		Host.Start(checkout, port);
		// Frames are paced in real time, as a player runs them, so the server's answers arrive in step.
		for (int i = 0; i < frames && !PlayerLoop.Quit; i++)
		{
			PlayerLoop.RunFrame(1f / 30);
			System.Threading.Thread.Sleep(33);
		}
		Console.WriteLine("Player: stopped after " + Time.frameCount + " frames in scene " + PlayerLoop.ActiveScene);
		return 0;
	}
}
