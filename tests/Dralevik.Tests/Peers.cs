using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Dralevik.CORBA;
using Dralevik.PortableServer;

namespace Dralevik.Tests
{
	/// Starting ORBs and outside peers on loopback for the tests.
	internal static class Peers
	{
		static int m_iOrbCount = 0;

		public static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		/// An ORB of this process on 127.0.0.1 with a free port; returns its RootPOA, activated.
		public static ORB StartOrb(out POA a_oRootPOA, params string[] a_args)
		{
			string[] args = new string[a_args.Length + 2];
			args[0] = "-ORBEndpoint";
			args[1] = "iiop://127.0.0.1:" + FreePort();
			a_args.CopyTo(args, 2);
			ORB orb = _ORB.init(args, "T" + Interlocked.Increment(ref m_iOrbCount));
			a_oRootPOA = (POA)orb.resolve_initial_references("RootPOA");
			a_oRootPOA.the_POAManager.activate();
			return orb;
		}

		/// Runs a program to its end and gives its output.
		public static string Run(string a_strFile, string a_strArgs)
		{
			using (Process p = Process.Start(new ProcessStartInfo(a_strFile, a_strArgs) { RedirectStandardOutput = true, RedirectStandardError = true }))
			{
				string outp = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
				p.WaitForExit();
				return outp;
			}
		}
	}
}
