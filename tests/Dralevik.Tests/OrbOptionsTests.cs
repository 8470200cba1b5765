using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Dralevik.CORBA;
using Dralevik.CORBA.Impl;
using Dralevik.CosEventComm;
using Dralevik.PortableServer;
using Xunit;

namespace Dralevik.Tests
{
	/// ORB start, command-line options, debug log, run/shutdown/destroy.
	public class OrbOptionsTests
	{
		/// <summary>
		/// Numbers every ORB name and id made here, so no two are the same.
		/// </summary>
		static int m_iCount = 0;

		class Supplier : PullSupplierPOA
		{
			public int m_iSleep = 0;
			public ORB m_oOrb;

			public override Any pull()
			{
				Thread.Sleep(m_iSleep);
				Any any = m_oOrb.create_any();
				any.insert_string("event");
				return any;
			}
		}

		/// An ORB on 127.0.0.1 at a free port; the options may change it.
		static ORB Init(params string[] a_args)
		{
			string[] args = new string[] { "-ORBEndpoint", "iiop://127.0.0.1:" + Peers.FreePort() };
			// The endpoint comes first so that options given later, such as -ORBPort, override it.
			return _ORB.init(args.Concat(a_args).ToArray(), "Opt" + Interlocked.Increment(ref m_iCount));
		}

		static int Port(ORB a_oOrb)
		{
			// The port the ORB actually took, which may differ from the one asked for.
			return Convert.ToInt32(((ORBImpl)a_oOrb).prop.m_strPort);
		}

		/// A served supplier on its own ORB; returns its stringified reference.
		static string Serve(out ORB a_oOrb, Supplier a_oServant, params string[] a_args)
		{
			POA root;
			a_oOrb = Peers.StartOrb(out root, a_args);
			a_oServant.m_oOrb = a_oOrb;
			root.activate_object(a_oServant);
			return a_oOrb.object_to_string(root.servant_to_reference(a_oServant));
		}

		[Fact]
		public void StartListensOnTheEndpointPortWithIdAndLog()
		{
			int port = Peers.FreePort();
			string log = Path.GetTempFileName();
			string id = "OptSrv" + Interlocked.Increment(ref m_iCount);
			// -ORBId sets the id; the name "Ignored" must not. -TP 2 gives the two server threads
			// counted below.
			ORB orb = _ORB.init(new[] { "-ORBEndpoint", "iiop://127.0.0.1:" + port, "-TP", "2", "-ORBId", id, "-ORBDebug", "OUT", log, "LEVEL", "5" }, "Ignored");
			try
			{
				Assert.Equal(id, orb.id());
				Assert.Equal(port, Port(orb));
				using (TcpClient c = new TcpClient())
					c.Connect(IPAddress.Loopback, port);
			}
			finally
			{
				orb.destroy();
			}
			// Read after destroy so the whole log, down to its closing line, is in the file.
			string text = File.ReadAllText(log);
			File.Delete(log);
			Assert.Contains("Read Option -ORBEndpoint", text);
			Assert.Contains("Found:" + port, text);
			Assert.Contains("Start SrvMng", text);
			// Splitting yields one more piece than there are matches.
			Assert.Equal(2, text.Split("New server working thread").Length - 1);
			Assert.EndsWith("Close Logfile", text.TrimEnd());
			// Start throws if destroy left the port bound.
			TcpListener l = new TcpListener(IPAddress.Any, port);
			l.Start();
			l.Stop();
		}

		[Fact]
		public void OptionValuesKeepSpacesAndEqualsSigns()
		{
			string dir = Directory.CreateTempSubdirectory("Opt").FullName;
			Directory.CreateDirectory(dir + "/log dir");
			string log = dir + "/log dir/orb=1.log";
			// A space and an equals sign in the id and in the log path must survive as one value.
			string id = "Opt id=" + Interlocked.Increment(ref m_iCount);
			try
			{
				ORB orb = _ORB.init(new[] { "-ORBEndpoint", "iiop://127.0.0.1:" + Peers.FreePort(), "-ORBId", id, "-ORBDebug", "OUT", log, "LEVEL", "5" }, "Ignored");
				orb.destroy();
				// id() still answers after destroy.
				Assert.Equal(id, orb.id());
				Assert.Contains("ORB destroyed", File.ReadAllText(log));
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void PortRules()
		{
			int port = Peers.FreePort();
			ORB high = Init("-ORBPort", port.ToString());
			try
			{
				Assert.True(port > 32767);
				Assert.Equal(port, Port(high));
				// an explicit port without a span binds only that port; a span moves on from a busy one
				Assert.ThrowsAny<Dralevik.CORBA.SystemException>(() => Init("-ORBEndpoint", "iiop://127.0.0.1:" + port));
				// port is held by high, so the span must take one of the next five ports. Both
				// ":portspan:5" and ":portspan=5" are accepted.
				ORB moved = Init("-ORBEndpoint", "iiop://127.0.0.1:" + port + ":portspan:5");
				Assert.InRange(Port(moved), port + 1, port + 5);
				ORB moved2 = Init("-ORBEndpoint", "iiop://127.0.0.1:" + port + ":portspan=5");
				Assert.InRange(Port(moved2), port + 1, port + 5);
				moved2.destroy();
				moved.destroy();
			}
			finally
			{
				high.destroy();
			}
		}

		[Fact]
		public void SslIsRefusedUnknownOptionSkippedConfigIsTheOrbsOwn()
		{
			// Refused at init, before any ORB exists, so there is nothing to destroy.
			ApplicationException ex = Assert.Throws<ApplicationException>(() => Init("-ConType", "SSL"));
			Assert.StartsWith("SSL is not supported", ex.Message);
			ORB a = Init();
			// -Foo is skipped without failing init; -LocalParam lands in the config of b only.
			ORB b = Init("-Foo", "bar", "-LocalParam", "OptKey");
			try
			{
				Assert.True(_ORB.getConfig(b).ContainsKey("OptKey"));
				Assert.False(_ORB.getConfig(a).ContainsKey("OptKey"));
			}
			finally
			{
				a.destroy();
				b.destroy();
			}
		}

		[Fact]
		public void RunReturnsOnShutdownAndLaterCallsRaiseBadInvOrder()
		{
			ORB srv;
			string ior = Serve(out srv, new Supplier());
			ORB clt = Init();
			try
			{
				PullSupplier remote = PullSupplierHelper.narrow(clt.string_to_object(ior));
				// A reference the server ORB makes to its own object, called in-process after
				// shutdown.
				PullSupplier local = PullSupplierHelper.narrow(srv.string_to_object(ior));
				Thread runner = new Thread(srv.run);
				runner.Start();
				Assert.Equal("event", remote.pull().extract_string());
				// run() keeps blocking after the call has been served.
				Assert.False(runner.Join(200));
				// Shut down off the test thread, which stays free to join the runner.
				new Thread(() => srv.shutdown(false)).Start();
				Assert.True(runner.Join(3000));
				Stopwatch sw = Stopwatch.StartNew();
				Assert.Throws<BAD_INV_ORDER>(() => local.pull());
				// The in-process call must fail at once rather than wait on a stopped ORB.
				Assert.True(sw.ElapsedMilliseconds < 1000);
			}
			finally
			{
				srv.destroy();
				clt.destroy();
			}
		}

		[Fact]
		public void ClientTimeoutsAndRetriesEndInCommFailure()
		{
			ORB srv;
			string ior = Serve(out srv, new Supplier() { m_iSleep = 1500 });
			ORB retry = Init("-ConnectRetries", "3:200");
			ORB rec = Init("-CltRecTimeout", "300", "-CltSndTimeout", "300");
			try
			{
				// A port just found free, so nothing listens there and every connect is refused.
				Dralevik.CORBA.Object closed = retry.string_to_object("corbaloc::127.0.0.1:" + Peers.FreePort() + "/RootPOA/-MC-/x");
				Stopwatch sw = Stopwatch.StartNew();
				Assert.Throws<COMM_FAILURE>(() => PullSupplierHelper.narrow(closed).pull());
				// The retries must hold the failure back for at least 550 ms.
				Assert.InRange(sw.ElapsedMilliseconds, 550, 3000);
				_PullSupplierStub slow = new _PullSupplierStub();
				// The stub is built on the delegate, so no remote _is_a runs first under the 300
				// ms timeout.
				slow._set_delegate(((Dralevik.CORBA.portable.ObjectImpl)rec.string_to_object(ior))._get_delegate());
				sw.Restart();
				Assert.Throws<COMM_FAILURE>(() => slow.pull());
				// The servant sleeps 1500 ms, so the 300 ms receive timeout ends the call long
				// before the reply.
				Assert.InRange(sw.ElapsedMilliseconds, 250, 1200);
			}
			finally
			{
				srv.destroy();
				retry.destroy();
				rec.destroy();
			}
		}

		[Fact]
		public void ConnectionsArePerClientOrPerObject()
		{
			ORB srv;
			string ior = Serve(out srv, new Supplier());
			ORB shared = Init();
			ORB own = Init("-CltConnection", "perobject");
			try
			{
				foreach (ORB clt in new[] { shared, own })
				{
					ObjectReference r1 = (ObjectReference)clt.string_to_object(ior), r2 = (ObjectReference)clt.string_to_object(ior);
					// Both references are called first so that each has a connection to compare.
					PullSupplierHelper.narrow(r1).pull();
					PullSupplierHelper.narrow(r2).pull();
					// By default one connection per server is shared; perobject gives each
					// reference its own.
					Assert.Equal(clt == shared, r1.Connection == r2.Connection);
				}
			}
			finally
			{
				srv.destroy();
				shared.destroy();
				own.destroy();
			}
		}

		[Fact]
		public void ServerClosesIdleConnection()
		{
			POA root;
			ORB srv = Peers.StartOrb(out root, "-SrvIdleTimeout", "300");
			try
			{
				using (TcpClient c = new TcpClient())
				{
					c.Connect(IPAddress.Loopback, Port(srv));
					c.ReceiveTimeout = 2000;
					NetworkStream s = c.GetStream();
					// GIOP 1.0 LocateRequest, id 1, key "x"
					s.Write(new byte[] { 0x47, 0x49, 0x4f, 0x50, 1, 0, 0, 3, 0, 0, 0, 9, 0, 0, 0, 1, 0, 0, 0, 1, 0x78 });
					byte[] buf = new byte[64];
					int n = 0, r;
					Stopwatch sw = Stopwatch.StartNew();
					while ((r = s.Read(buf, n, buf.Length - n)) > 0)
						n += r;
					// LocateReply, then CloseConnection after the idle time, then end of stream
					Assert.Equal(32, n);
					Assert.Equal(4, buf[7]);
					Assert.Equal(5, buf[27]);
					// The close follows the 300 ms idle time, well inside the 2000 ms read
					// timeout.
					Assert.InRange(sw.ElapsedMilliseconds, 250, 1500);
				}
			}
			finally
			{
				srv.destroy();
			}
		}

		[Fact]
		public void DebugLogStartsLevelsAndStops()
		{
			StringWriter w = new StringWriter(), w2 = new StringWriter();
			ORB orb = _ORB.init(new[] { "-ORBEndpoint", "iiop://127.0.0.1:" + Peers.FreePort() }, "OptDbg" + Interlocked.Increment(ref m_iCount), w);
			try
			{
				Dralevik.Util.Debug d = (Dralevik.Util.Debug)Dralevik.Util.Factory.createUtil(orb, "Debug");
				d.WriteLine(10, "level ten");
				orb.setDebugLevel(3);
				d.WriteLine(4, "level four");
				// Dumps 3 bytes from offset 2, which is the |43|44|45| checked below.
				d.WriteLine(3, "dump", new byte[] { 0x41, 0x42, 0x43, 0x44, 0x45, 0x46 }, 2, 3);
				// Between deinitDebug and initDebug nothing is written to either writer.
				orb.deinitDebug();
				d.WriteLine(1, "after deinit");
				orb.initDebug(w2);
				d.WriteLine(1, "to second writer");
			}
			finally
			{
				orb.destroy();
			}
			string s = w.ToString();
			Assert.Contains("Read Option -ORBEndpoint", s);
			Assert.Contains("level ten", s);
			Assert.DoesNotContain("level four", s);
			Assert.Contains("|43|44|45|", s);
			Assert.EndsWith("Close Logfile", s.TrimEnd());
			Assert.DoesNotContain("after deinit", s + w2);
			Assert.Contains("to second writer", w2.ToString());
		}
	}
}
