using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// The engine stand-in and the client's singletons are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Brings the client up as the host program does, on the checkout's Assets/.
public static class TestHost
{
	// The checkout holding Game.sln: above the test binaries, or above this source file when they are built elsewhere.
	public static string Checkout([CallerFilePath] string file = "")
	{
		return Host.FindCheckout(AppContext.BaseDirectory) ?? Host.FindCheckout(Path.GetDirectoryName(file));
	}

	// The client keeps the address it read first, so a later start in the same process is given the port too.
	public static void Start(int port)
	{
		ConnectServerManager.Instance.IP = "127.0.0.1";
		ConnectServerManager.Instance.PORT = port;
		Host.Start(Checkout(), port);
	}
}
