using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Dralevik.Tests
{
	public class ExampleTest
	{
		[Fact]
		public void ClientProcessPullsFromServerProcessAndStopsIt()
		{
			// Only a free path is wanted, so the file GetTempFileName creates is deleted again
			// right away.
			string dir = AppContext.BaseDirectory, ior = Path.GetTempFileName();
			File.Delete(ior);
			using (Process server = Process.Start(new ProcessStartInfo("dotnet", "\"" + Path.Combine(dir, "Example.dll") + "\" server " + ior + " -ORBEndpoint iiop://127.0.0.1:" + Peers.FreePort()) { RedirectStandardOutput = true }))
			{
				// The client reads the IOR from the file at ior, so it must not start before the
				// server reports it is ready.
				Assert.Equal("server ready", server.StandardOutput.ReadLine());
				string client = "\"" + Path.Combine(dir, "Example.dll") + "\" client " + ior + " -ORBEndpoint iiop://127.0.0.1:" + Peers.FreePort();
				Assert.Equal("event 1 from ExampleServer", Peers.Run("dotnet", client).Trim());
				// The "stop" run must also make the server exit; 10 s is the limit.
				Assert.Equal("event 2 from ExampleServer", Peers.Run("dotnet", client + " stop").Trim());
				Assert.True(server.WaitForExit(10000));
			}
			File.Delete(ior);
		}
	}
}
