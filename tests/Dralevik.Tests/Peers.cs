using System;
using System.Diagnostics;
using System.IO;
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
			// Port 0 lets the system choose; the listener is stopped so the caller can bind the
			// port itself.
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
			// The endpoint comes first so that a_args may override it.
			a_args.CopyTo(args, 2);
			ORB orb = _ORB.init(args, "T" + Interlocked.Increment(ref m_iOrbCount));
			a_oRootPOA = (POA)orb.resolve_initial_references("RootPOA");
			// Activated so that requests are served rather than held.
			a_oRootPOA.the_POAManager.activate();
			return orb;
		}

		/// Starts an omniORB peer that takes connections on a_iPort, its sockets bound to 127.0.0.1 by an LD_PRELOAD shim built in
		/// a_strDir (omniEvents and omniMapper listen on the wildcard address otherwise), and waits (bounded) until the port answers.
		public static Process StartOnLoopback(string a_strDir, string a_strFile, string a_strArgs, int a_iPort)
		{
			// The copy is bounded by the size of sockaddr_in6 and the original length is passed
			// on; only IPv4 and IPv6 addresses are rewritten, other families go through unchanged.
			File.WriteAllText(a_strDir + "/lo.c", "#define _GNU_SOURCE\n#include <dlfcn.h>\n#include <string.h>\n#include <arpa/inet.h>\n"
				+ "int bind(int s, const struct sockaddr *a, socklen_t l) { struct sockaddr_in6 b; memcpy(&b, a, l < sizeof b ? l : sizeof b);\n"
				+ " if (a->sa_family == AF_INET6) inet_pton(AF_INET6, \"::ffff:127.0.0.1\", &b.sin6_addr); else ((struct sockaddr_in *)&b)->sin_addr.s_addr = htonl(0x7f000001);\n"
				+ " return ((int (*)(int, const struct sockaddr *, socklen_t))dlsym(RTLD_NEXT, \"bind\"))(s, a->sa_family == AF_INET || a->sa_family == AF_INET6 ? (struct sockaddr *)&b : a, l); }\n");
			Run("gcc", "-shared -fPIC -o " + a_strDir + "/lo.so " + a_strDir + "/lo.c -ldl");
			// gcc output only reaches the returned text, so a missing file is what shows the build
			// failed.
			if (!File.Exists(a_strDir + "/lo.so"))
				throw new InvalidOperationException("gcc made no shim");
			ProcessStartInfo psi = new ProcessStartInfo(a_strFile, a_strArgs) { RedirectStandardOutput = true, RedirectStandardError = true };
			psi.Environment["LD_PRELOAD"] = a_strDir + "/lo.so";
			Process p = Process.Start(psi);
			// Both pipes are drained in the background, so the peer never stalls on a full pipe.
			p.BeginOutputReadLine();
			p.BeginErrorReadLine();
			// Up to 100 tries at 50 ms, about 5 s; the process is returned even if the port never
			// answered.
			for (int i = 0; i < 100; i++, Thread.Sleep(50))
			{
				try
				{
					new TcpClient("127.0.0.1", a_iPort).Close();
					break;
				}
				catch (SocketException) { }
			}
			return p;
		}

		/// Runs a program to its end and gives its output.
		public static string Run(string a_strFile, string a_strArgs)
		{
			using (Process p = Process.Start(new ProcessStartInfo(a_strFile, a_strArgs) { RedirectStandardOutput = true, RedirectStandardError = true }))
			{
				// Standard output comes before standard error in the result.
				string outp = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
				p.WaitForExit();
				return outp;
			}
		}
	}
}
