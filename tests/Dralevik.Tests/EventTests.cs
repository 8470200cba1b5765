using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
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
		/// Push consumer servant (skeleton, or delegate of a tie) that queues what it gets; null marks a disconnect.
		class Consumer : PushConsumerPOA
		{
			public BlockingCollection<Any> m_oGot = new BlockingCollection<Any>();
			public override void push(Any a_data) { m_oGot.Add(a_data); }
			public override void disconnect_push_consumer() { m_oGot.Add(null); }
			/// <summary>
			/// Returns null both on a disconnect and when 3 s pass with nothing queued.
			/// </summary>
			public Any next() { Any r; m_oGot.TryTake(out r, 3000); return r; }
		}

		class Supplier : PushSupplierPOA
		{
			public ManualResetEventSlim m_oGone = new ManualResetEventSlim();
			public override void disconnect_push_supplier() { m_oGone.Set(); }
		}

		class PullCons : PullConsumerPOA { }

		/// Minimal typed channel of a caller: one admin of each kind, one proxy each, for the one key m_strKey.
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
			/// <summary>
			/// Drops events until disconnected, then raises Disconnected.
			/// </summary>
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
			/// <summary>
			/// Keeps the consumer so the test can push to it directly, standing in for the channel.
			/// </summary>
			public override void connect_push_consumer(PushConsumer a_oCons) { m_oCons = a_oCons; }
		}

		/// A typed pull proxy with no events: connects once, and its pulls raise Disconnected.
		class TPull : TypedProxyPullSupplierPOA
		{
			bool m_bConnected = false;
			public override void connect_pull_consumer(PullConsumer a_oCons)
			{
				if (m_bConnected)
					throw new AlreadyConnected();
				m_bConnected = true;
			}
			public override Any pull() { throw new Disconnected(); }
			public override Any try_pull(out bool a_has_event) { throw new Disconnected(); }
		}

		class TPullSup : Dralevik.CosTypedEventComm.TypedPullSupplierPOA { }

		/// The typed interface of the test channel (its typed consumer is a PushConsumer).
		static string m_strKey = "IDL:omg.org/CosEventComm/PushConsumer:1.0";

		/// Runs a_job with an ORB and a new channel of an omniEvents started on a free loopback port, data in a temp folder.
		static void WithChannel(Action<ORB, EventChannel> a_job)
		{
			string dir = Directory.CreateTempSubdirectory("ev").FullName;
			int port = Peers.FreePort();
			POA root;
			Process ev = null;
			ORB orb = Peers.StartOrb(out root);
			try
			{
				ev = Peers.StartOnLoopback(dir, "omniEvents", "-f -p " + port + " -l " + dir + " -ORBendPointPublish giop:tcp:127.0.0.1:" + port, port);
				/// the channel from omniEvents' EventChannelFactory (CosLifeCycle create_object, key "EventChannel"/"object interface", no criteria)
				ObjectImpl f = (ObjectImpl)orb.string_to_object("corbaloc::127.0.0.1:" + port + "/omniEvents");
				OutputStream o = f._request("create_object", true);
				o.write_ulong(1);
				o.write_string("EventChannel");
				o.write_string("object interface");
				o.write_ulong(0);
				a_job(orb, EventChannelHelper.narrow(f._invoke(o).read_Object()));
			}
			finally
			{
				// ev stays null if omniEvents failed to start, leaving nothing to kill.
				if (ev != null)
				{
					ev.Kill();
					ev.WaitForExit();
				}
				orb.destroy();
				// Only after the process is gone, since it keeps its data in dir.
				Directory.Delete(dir, true);
			}
		}

		/// Runs a_job with a caller's typed channel served by one ORB, seen through the typed stubs of another; a_oTyped is its typed consumer.
		static void WithTypedChannel(Consumer a_oTyped, PSup a_oPSup, Action<ORB, TypedEventChannel> a_job)
		{
			POA root;
			ORB srv = Peers.StartOrb(out root), clt = Peers.StartOrb(out root);
			try
			{
				TChan ch = new TChan();
				// All servants live in srv; clt sees them only through the narrowed reference, so
				// every call crosses between ORBs.
				ch.m_oCons = new TCons() { m_oProxy = a_oPSup._this(srv) }._this(srv);
				ch.m_oSups = new TSups() { m_oProxy = new TProxy() { m_oTyped = a_oTyped._this(srv) }._this(srv) }._this(srv);
				a_job(clt, TypedEventChannelHelper.narrow(clt.string_to_object(srv.object_to_string(ch._this(srv)))));
			}
			finally
			{
				clt.destroy();
				srv.destroy();
			}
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
				// Type and value must both match.
				Assert.True(s.type().equal(r.type()) && s.equal(r));
			}
		}

		/// Remote _is_a of each id on a fresh reference to a_oObj in ORB a_oOrb.
		static void AssertIsA(ORB a_oOrb, Dralevik.CORBA.Object a_oObj, params string[] a_ids)
		{
			foreach (string id in a_ids)
				Assert.True(a_oOrb.string_to_object(a_oOrb.object_to_string(a_oObj))._is_a(id), id);
		}

		[Fact]
		public void PushedEventsArriveInOrderAtPushConsumerAndTie()
		{
			WithChannel((orb, ch) =>
			{
				Consumer c1 = new Consumer(), c2 = new Consumer();
				ProxyPushSupplier ps1 = ch.for_consumers().obtain_push_supplier(), ps2 = ch.for_consumers().obtain_push_supplier();
				ps1.connect_push_consumer(c1._this(orb));
				// c2 is reached through a tie instead of the skeleton.
				ps2.connect_push_consumer(new PushConsumerPOATie(c2)._this(orb));
				Supplier sup = new Supplier();
				ProxyPushConsumer pc = ch.for_suppliers().obtain_push_consumer();
				pc.connect_push_supplier(sup._this(orb));
				Any[] sent = Events(orb);
				foreach (Any a in sent)
					pc.push(a);
				AssertEvents(sent, c1.next);
				AssertEvents(sent, c2.next);
				ps1.disconnect_push_supplier();
				// The disconnect reaches c1 as the queued null.
				Assert.Null(c1.next());
				pc.push(sent[1]);
				AssertEvents(new Any[] { sent[1] }, c2.next);
				// After its disconnect c1 gets no further event within 300 ms.
				Assert.False(c1.m_oGot.TryTake(out _, 300));
				pc.disconnect_push_consumer();
				// Disconnecting the proxy consumer calls back disconnect_push_supplier on sup.
				Assert.True(sup.m_oGone.Wait(3000));
			});
		}

		[Fact]
		public void PushedEventsArriveInOrderByPullAndTryPull()
		{
			WithChannel((orb, ch) =>
			{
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
					// Up to 60 tries 50 ms apart, about 3 s; the sleep is skipped once an event is
					// in.
					for (int i = 0; i < 60 && !has; i++, Thread.Sleep(has ? 0 : 50))
					{
						try
						{
							// The first two events by pull, the rest by try_pull.
							r = n < 2 ? pl.pull() : pl.try_pull(out has);
							// pull returns only with an event, so a return counts as one.
							has |= n < 2;
						}
						catch (TRANSIENT) { }	/// omniEvents answers pull() with TRANSIENT (minor CallTimedout) while no event is there; omniORB clients retry
					}
					n++;
					return r;
				});
				bool more;
				// All four were taken, so nothing remains.
				pl.try_pull(out more);
				Assert.False(more);
			});
		}

		[Fact]
		public void ChannelRaisesAlreadyConnectedAndDisconnected()
		{
			WithChannel((orb, ch) =>
			{
				ProxyPushConsumer pc = ch.for_suppliers().obtain_push_consumer();
				pc.connect_push_supplier(new Supplier()._this(orb));
				Assert.Throws<AlreadyConnected>(() => pc.connect_push_supplier(new Supplier()._this(orb)));
				ProxyPushSupplier ps = ch.for_consumers().obtain_push_supplier();
				ps.connect_push_consumer(new Consumer()._this(orb));
				Assert.Throws<AlreadyConnected>(() => ps.connect_push_consumer(new Consumer()._this(orb)));
				ProxyPullSupplier pl = ch.for_consumers().obtain_pull_supplier();
				// A nil pull consumer is accepted.
				pl.connect_pull_consumer(null);
				Assert.Throws<AlreadyConnected>(() => pl.connect_pull_consumer(null));
				pl.disconnect_pull_supplier();
				Assert.Throws<Disconnected>(() => pl.pull());
				bool has;
				Assert.Throws<Disconnected>(() => pl.try_pull(out has));
			});
		}

		[Fact]
		public void TypedChannelOfOneOrbIsUsedFromAnother()
		{
			Consumer typed = new Consumer(), c = new Consumer();
			PSup psup = new PSup();
			WithTypedChannel(typed, psup, (clt, ch) =>
			{
				TypedConsumerAdmin ca = ch.for_consumers();
				ProxyPushSupplier ps = ca.obtain_typed_push_supplier(m_strKey);
				ps.connect_push_consumer(c._this(clt));
				TypedProxyPushConsumer tp = ch.for_suppliers().obtain_typed_push_consumer(m_strKey);
				PushConsumer tc = PushConsumerHelper.narrow(tp.get_typed_consumer());
				Any[] sent = Events(clt);
				foreach (Any a in sent)
					tc.push(a);
				AssertEvents(sent, typed.next);
				// The proxy kept the client's consumer, so this push goes straight to c across
				// ORBs.
				psup.m_oCons.push(sent[0]);
				AssertEvents(new Any[] { sent[0] }, c.next);
				AssertIsA(clt, ca, "IDL:omg.org/CosEventChannelAdmin/ConsumerAdmin:1.0");
				AssertIsA(clt, ch.for_suppliers(), "IDL:omg.org/CosEventChannelAdmin/SupplierAdmin:1.0");
				AssertIsA(clt, ps, "IDL:omg.org/CosEventComm/PushSupplier:1.0");
				AssertIsA(clt, tp, "IDL:omg.org/CosEventChannelAdmin/ProxyPushConsumer:1.0", "IDL:omg.org/CosEventComm/PushConsumer:1.0", "IDL:omg.org/CosTypedEventComm/TypedPushConsumer:1.0");
			});
		}

		[Fact]
		public void TypedChannelExceptionsArriveAsThemselves()
		{
			WithTypedChannel(new Consumer(), new PSup(), (clt, ch) =>
			{
				Assert.Throws<NoSuchImplementation>(() => ch.for_consumers().obtain_typed_push_supplier("IDL:Nope:1.0"));
				Assert.Throws<InterfaceNotSupported>(() => ch.for_suppliers().obtain_typed_push_consumer("IDL:Nope:1.0"));
				TypedProxyPushConsumer tp = ch.for_suppliers().obtain_typed_push_consumer(m_strKey);
				tp.connect_push_supplier(null);
				Assert.Throws<AlreadyConnected>(() => tp.connect_push_supplier(null));
				tp.disconnect_push_consumer();
				Assert.Throws<Disconnected>(() => tp.push(Events(clt)[0]));
				/// the same through the untyped stub (omniEvents accepts a push after disconnect, so this path is taken here)
				ProxyPushConsumer pc = ProxyPushConsumerHelper.narrow(clt.string_to_object(clt.object_to_string(tp)));
				Assert.Throws<Disconnected>(() => pc.push(Events(clt)[0]));
			});
		}

		[Fact]
		public void TypedPullSupplierRaisesItsExceptionsAndIsItsBaseInterfaces()
		{
			POA root;
			ORB srv = Peers.StartOrb(out root), clt = Peers.StartOrb(out root);
			try
			{
				// TPull lives in srv and is reached from clt.
				TypedProxyPullSupplier tp = TypedProxyPullSupplierHelper.narrow(clt.string_to_object(srv.object_to_string(new TPull()._this(srv))));
				tp.connect_pull_consumer(null);
				Assert.Throws<AlreadyConnected>(() => tp.connect_pull_consumer(null));
				Assert.Throws<Disconnected>(() => tp.pull());
				bool has;
				Assert.Throws<Disconnected>(() => tp.try_pull(out has));
				AssertIsA(clt, tp, "IDL:omg.org/CosEventChannelAdmin/ProxyPullSupplier:1.0", "IDL:omg.org/CosTypedEventComm/TypedPullSupplier:1.0");
				AssertIsA(clt, clt.string_to_object(srv.object_to_string(new TPullSup()._this(srv))), "IDL:omg.org/CosEventComm/PullSupplier:1.0");
			}
			finally
			{
				clt.destroy();
				srv.destroy();
			}
		}
	}
}
