using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using Dralevik.CosEventChannelAdmin;
using Dralevik.CosEventComm;
using Dralevik.CosTypedEventChannelAdmin;
using Dralevik.PortableServer;
using Xunit;

namespace Dralevik.Tests
{
	/// CosEvent through omniEvents; CosTypedEvent between two ORBs of this process.
	public class EventTests
	{
		static string m_strShim = null;

		/// Push consumer servant (skeleton or tie delegate) that queues what it gets.
		class Consumer : PushConsumerPOA, PushConsumerOperations
		{
			public BlockingCollection<Any> m_oGot = new BlockingCollection<Any>();
			public override void push(Any a_data) { m_oGot.Add(a_data); }
			public override void disconnect_push_consumer() { m_oGot.Add(null); }
		}

		class Supplier : PushSupplierPOA
		{
			public ManualResetEventSlim m_oGone = new ManualResetEventSlim();
			public override void disconnect_push_supplier() { m_oGone.Set(); }
		}

		class PullCons : PullConsumerPOA { }

		/// Minimal typed channel of a caller: one typed consumer admin, one typed supplier admin, one proxy each, for the one key m_strKey.
		class TChan : TypedEventChannelPOA
		{
			public TypedConsumerAdmin m_oCons;
			public TypedSupplierAdmin m_oSups;
			public override TypedConsumerAdmin for_consumers() { return m_oCons; }
			public override TypedSupplierAdmin for_suppliers() { return m_oSups; }
		}

		class TCons : TypedConsumerAdminPOA
		{
			public ProxyPushSupplier m_oProxy;
			public override ProxyPushSupplier obtain_typed_push_supplier(string a_strKey)
			{
				if (a_strKey != m_strKey)
					throw new NoSuchImplementation();
				return m_oProxy;
			}
		}

		class TSups : TypedSupplierAdminPOA
		{
			public TypedProxyPushConsumer m_oProxy;
			public override TypedProxyPushConsumer obtain_typed_push_consumer(string a_strKey)
			{
				if (a_strKey != m_strKey)
					throw new InterfaceNotSupported();
				return m_oProxy;
			}
		}

		class TProxy : TypedProxyPushConsumerPOA
		{
			public Dralevik.CORBA.Object m_oTyped;
			bool m_bConnected = false, m_bGone = false;
			public override void connect_push_supplier(PushSupplier a_oSup)
			{
				if (m_bConnected)
					throw new AlreadyConnected();
				m_bConnected = true;
			}
			public override void push(Any a_data)
			{
				if (m_bGone)
					throw new Disconnected();
			}
			public override void disconnect_push_consumer() { m_bGone = true; }
			public override Dralevik.CORBA.Object get_typed_consumer() { return m_oTyped; }
		}

		class PSup : ProxyPushSupplierPOA
		{
			public PushConsumer m_oCons;
			public override void connect_push_consumer(PushConsumer a_oCons) { m_oCons = a_oCons; }
		}

		/// The typed interface the test channel serves (its typed consumer is a PushConsumer).
		static string m_strKey = "IDL:omg.org/CosEventComm/PushConsumer:1.0";

		/// The typed channel served by ORB a_oSrv, as ORB a_oClt sees it through the typed stubs; a_oTyped is the channel's typed consumer.
		static TypedEventChannel TypedChannel(ORB a_oSrv, ORB a_oClt, Consumer a_oTyped, out PSup a_oPSup)
		{
			a_oPSup = new PSup();
			TChan ch = new TChan();
			ch.m_oCons = new TCons() { m_oProxy = a_oPSup._this(a_oSrv) }._this(a_oSrv);
			ch.m_oSups = new TSups() { m_oProxy = new TProxy() { m_oTyped = a_oTyped._this(a_oSrv) }._this(a_oSrv) }._this(a_oSrv);
			return TypedEventChannelHelper.narrow(a_oClt.string_to_object(a_oSrv.object_to_string(ch._this(a_oSrv))));
		}

		/// Remote _is_a of each id on a fresh reference to a_oObj in ORB a_oOrb.
		static void AssertIsA(ORB a_oOrb, Dralevik.CORBA.Object a_oObj, params string[] a_ids)
		{
			foreach (string id in a_ids)
				Assert.True(a_oOrb.string_to_object(a_oOrb.object_to_string(a_oObj))._is_a(id), id);
		}

		/// omniEvents on a free loopback port (its wildcard listen socket is bound to 127.0.0.1 by an LD_PRELOAD shim), data in a temp folder.
		static Process StartEvents(out int a_iPort, out string a_strDir)
		{
			a_strDir = Directory.CreateTempSubdirectory("ev").FullName;
			lock (typeof(EventTests))
			{
				if (m_strShim == null)
				{
					string c = Path.Combine(a_strDir, "lo.c");
					File.WriteAllText(c, "#define _GNU_SOURCE\n#include <dlfcn.h>\n#include <string.h>\n#include <netinet/in.h>\n"
						+ "int bind(int s, const struct sockaddr *a, socklen_t l) { struct sockaddr_in6 b; memcpy(&b, a, l < sizeof b ? l : sizeof b);\n"
						+ " if (a->sa_family == AF_INET6) inet_pton(AF_INET6, \"::ffff:127.0.0.1\", &b.sin6_addr); else ((struct sockaddr_in *)&b)->sin_addr.s_addr = htonl(0x7f000001);\n"
						+ " return ((int (*)(int, const struct sockaddr *, socklen_t))dlsym(RTLD_NEXT, \"bind\"))(s, (struct sockaddr *)&b, l); }\n");
					string so = Path.Combine(Path.GetTempPath(), "dralevik-lo-" + Environment.ProcessId + ".so");
					Peers.Run("gcc", "-shared -fPIC -include arpa/inet.h -o " + so + " " + c + " -ldl");
					m_strShim = so;
				}
			}
			a_iPort = Peers.FreePort();
			ProcessStartInfo psi = new ProcessStartInfo("omniEvents", "-f -p " + a_iPort + " -l " + a_strDir + " -ORBendPointPublish giop:tcp:127.0.0.1:" + a_iPort) { RedirectStandardError = true, RedirectStandardOutput = true };
			psi.Environment["LD_PRELOAD"] = m_strShim;
			Process p = Process.Start(psi);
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

		/// A new channel from omniEvents' EventChannelFactory (CosLifeCycle create_object, key "EventChannel"/"object interface").
		static EventChannel NewChannel(ORB a_oOrb, int a_iPort)
		{
			ObjectImpl f = (ObjectImpl)a_oOrb.string_to_object("corbaloc::127.0.0.1:" + a_iPort + "/omniEvents");
			OutputStream o = f._request("create_object", true);
			o.write_ulong(1);
			o.write_string("EventChannel");
			o.write_string("object interface");
			o.write_ulong(0);
			InputStream i = f._invoke(o);
			return EventChannelHelper.narrow(i.read_Object());
		}

		static void Stop(ORB a_oOrb, Process a_oEv, string a_strDir)
		{
			a_oOrb.destroy();
			a_oEv.Kill();
			a_oEv.WaitForExit();
			Directory.Delete(a_strDir, true);
		}

		static Any[] Events(ORB a_oOrb)
		{
			Any[] a = new Any[4];
			for (int i = 0; i < a.Length; i++)
				a[i] = a_oOrb.create_any();
			a[0].insert_string("first");
			a[1].insert_long(-42);
			a[2].insert_double(2.5);
			a[3].insert_boolean(true);
			return a;
		}

		static void AssertEvents(Any[] a_sent, Func<Any> a_next)
		{
			foreach (Any s in a_sent)
			{
				Any r = a_next();
				Assert.NotNull(r);
				Assert.True(s.type().equal(r.type()));
				Assert.True(s.equal(r));
			}
		}

		[Fact]
		public void PushedEventsArriveInOrderAtPushConsumerAndTie()
		{
			POA root;
			int port;
			string dir;
			ORB orb = Peers.StartOrb(out root);
			Process ev = StartEvents(out port, out dir);
			try
			{
				EventChannel ch = NewChannel(orb, port);
				Consumer c1 = new Consumer(), c2 = new Consumer();
				ProxyPushSupplier ps1 = ch.for_consumers().obtain_push_supplier(), ps2 = ch.for_consumers().obtain_push_supplier();
				ps1.connect_push_consumer(c1._this(orb));
				ps2.connect_push_consumer(new PushConsumerPOATie(c2)._this(orb));
				Supplier sup = new Supplier();
				ProxyPushConsumer pc = ch.for_suppliers().obtain_push_consumer();
				pc.connect_push_supplier(sup._this(orb));
				Any[] sent = Events(orb);
				foreach (Any a in sent)
					pc.push(a);
				AssertEvents(sent, () => { Any r; c1.m_oGot.TryTake(out r, 3000); return r; });
				AssertEvents(sent, () => { Any r; c2.m_oGot.TryTake(out r, 3000); return r; });
				pc.disconnect_push_consumer();
				Assert.True(sup.m_oGone.Wait(3000));
				ps1.disconnect_push_supplier();
				Any gone;
				Assert.True(c1.m_oGot.TryTake(out gone, 3000));
				Assert.Null(gone);
			}
			finally
			{
				Stop(orb, ev, dir);
			}
		}

		[Fact]
		public void PushedEventsArriveInOrderByPullAndTryPull()
		{
			POA root;
			int port;
			string dir;
			ORB orb = Peers.StartOrb(out root);
			Process ev = StartEvents(out port, out dir);
			try
			{
				EventChannel ch = NewChannel(orb, port);
				ProxyPullSupplier pl = ch.for_consumers().obtain_pull_supplier();
				pl.connect_pull_consumer(new PullCons()._this(orb));
				ProxyPushConsumer pc = ch.for_suppliers().obtain_push_consumer();
				pc.connect_push_supplier(null);
				Any[] sent = Events(orb);
				foreach (Any a in sent)
					pc.push(a);
				int n = 0;
				AssertEvents(sent, () =>
				{
					bool has = false;
					Any r = null;
					for (int i = 0; i < 60 && !has; i++, Thread.Sleep(50))
					{
						try
						{
							r = n < 2 ? pl.pull() : pl.try_pull(out has);
							has |= n < 2;
						}
						catch (TRANSIENT) { }	/// omniEvents answers pull() with TRANSIENT (minor CallTimedout) while no event is there; omniORB clients retry
					}
					n++;
					return r;
				});
				bool more;
				pl.try_pull(out more);
				Assert.False(more);
				pl.disconnect_pull_supplier();
				pc.disconnect_push_consumer();
			}
			finally
			{
				Stop(orb, ev, dir);
			}
		}

		[Fact]
		public void ChannelRaisesAlreadyConnectedAndDisconnected()
		{
			POA root;
			int port;
			string dir;
			ORB orb = Peers.StartOrb(out root);
			Process ev = StartEvents(out port, out dir);
			try
			{
				EventChannel ch = NewChannel(orb, port);
				ProxyPushConsumer pc = ch.for_suppliers().obtain_push_consumer();
				pc.connect_push_supplier(new Supplier()._this(orb));
				Assert.Throws<AlreadyConnected>(() => pc.connect_push_supplier(new Supplier()._this(orb)));
				ProxyPushSupplier ps = ch.for_consumers().obtain_push_supplier();
				ps.connect_push_consumer(new Consumer()._this(orb));
				Assert.Throws<AlreadyConnected>(() => ps.connect_push_consumer(new Consumer()._this(orb)));
				ProxyPullSupplier pl = ch.for_consumers().obtain_pull_supplier();
				pl.connect_pull_consumer(null);
				Assert.Throws<AlreadyConnected>(() => pl.connect_pull_consumer(null));
				pl.disconnect_pull_supplier();
				Assert.Throws<Disconnected>(() => pl.pull());
				bool has;
				Assert.Throws<Disconnected>(() => pl.try_pull(out has));
			}
			finally
			{
				Stop(orb, ev, dir);
			}
		}

		[Fact]
		public void TypedChannelOfOneOrbIsUsedFromAnother()
		{
			POA root;
			ORB srv = Peers.StartOrb(out root), clt = Peers.StartOrb(out root);
			try
			{
				Consumer typed = new Consumer(), c = new Consumer();
				PSup psup;
				TypedEventChannel ch = TypedChannel(srv, clt, typed, out psup);
				TypedConsumerAdmin ca = ch.for_consumers();
				ProxyPushSupplier ps = ca.obtain_typed_push_supplier(m_strKey);
				ps.connect_push_consumer(c._this(clt));
				TypedProxyPushConsumer tp = ch.for_suppliers().obtain_typed_push_consumer(m_strKey);
				PushConsumer tc = PushConsumerHelper.narrow(tp.get_typed_consumer());
				Any[] sent = Events(clt);
				foreach (Any a in sent)
					tc.push(a);
				AssertEvents(sent, () => { Any r; typed.m_oGot.TryTake(out r, 3000); return r; });
				psup.m_oCons.push(sent[0]);
				AssertEvents(new Any[] { sent[0] }, () => { Any r; c.m_oGot.TryTake(out r, 3000); return r; });
				AssertIsA(clt, ca, "IDL:omg.org/CosEventChannelAdmin/ConsumerAdmin:1.0");
				AssertIsA(clt, ch.for_suppliers(), "IDL:omg.org/CosEventChannelAdmin/SupplierAdmin:1.0");
				AssertIsA(clt, ps, "IDL:omg.org/CosEventComm/PushSupplier:1.0");
				AssertIsA(clt, tp, "IDL:omg.org/CosEventChannelAdmin/ProxyPushConsumer:1.0", "IDL:omg.org/CosEventComm/PushConsumer:1.0", "IDL:omg.org/CosTypedEventComm/TypedPushConsumer:1.0");
			}
			finally
			{
				clt.destroy();
				srv.destroy();
			}
		}

		[Fact]
		public void TypedChannelExceptionsArriveAsThemselves()
		{
			POA root;
			ORB srv = Peers.StartOrb(out root), clt = Peers.StartOrb(out root);
			try
			{
				PSup psup;
				TypedEventChannel ch = TypedChannel(srv, clt, new Consumer(), out psup);
				Assert.Throws<NoSuchImplementation>(() => ch.for_consumers().obtain_typed_push_supplier("IDL:Nope:1.0"));
				Assert.Throws<InterfaceNotSupported>(() => ch.for_suppliers().obtain_typed_push_consumer("IDL:Nope:1.0"));
				TypedProxyPushConsumer tp = ch.for_suppliers().obtain_typed_push_consumer(m_strKey);
				tp.connect_push_supplier(null);
				Assert.Throws<AlreadyConnected>(() => tp.connect_push_supplier(null));
				tp.disconnect_push_consumer();
				Assert.Throws<Disconnected>(() => tp.push(Events(clt)[0]));
				ProxyPushConsumer pc = ProxyPushConsumerHelper.narrow(clt.string_to_object(clt.object_to_string(tp)));
				Assert.Throws<Disconnected>(() => pc.push(Events(clt)[0]));
			}
			finally
			{
				clt.destroy();
				srv.destroy();
			}
		}
	}
}
