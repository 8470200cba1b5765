using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Dralevik.CORBA;
using Dralevik.CosEventComm;
using Dralevik.PortableServer;
using Dralevik.PortableServer.POAPackage;
using Xunit;

namespace Dralevik.Tests
{
	/// Serving objects through the POA, called from a second ORB over IIOP.
	public class PoaTests
	{
		/// A supplier whose pull() answers with the object id the POA Current gives for the call,
		/// and notes the call's POA, reference and servant, its own _this() and a new servant's _this().
		class Supplier : PullSupplierPOA
		{
			public string m_strPoa;
			public Dralevik.CORBA.Object m_oRef, m_oThis, m_oMade;
			public Servant m_oServant;
			public override Any pull()
			{
				Dralevik.PortableServer.Current cur = CurrentHelper.narrow(_orb().resolve_initial_references("POACurrent"));
				m_strPoa = cur.get_POA().the_name;
				m_oRef = cur.get_reference();
				m_oServant = cur.get_servant();
				m_oThis = _this_object();
				// Made with no POA of its own, it is activated implicitly on RootPOA, where the
				// test looks for it.
				m_oMade = new Supplier()._this_object(_orb());
				Any a = _orb().create_any();
				// Latin1 maps each byte to one char, so Id() gets back the exact object id.
				a.insert_string(Encoding.Latin1.GetString(cur.get_object_id()));
				return a;
			}
		}

		static byte[] Id(string a_str)
		{
			return Encoding.Latin1.GetBytes(a_str);
		}

		/// Runs a_oTest with a server ORB (RootPOA active) and a client ORB; destroys both.
		static void WithOrbs(Action<ORB, POA, ORB> a_oTest, params string[] a_args)
		{
			POA root, croot;
			ORB srv = Peers.StartOrb(out root, a_args);
			ORB clt = null;
			try
			{
				clt = Peers.StartOrb(out croot);
				a_oTest(srv, root, clt);
			}
			finally
			{
				if (clt != null)
					clt.destroy();
				srv.destroy();
			}
		}

		/// The client's stub for a server reference, through its string (no remote _is_a).
		static PullSupplier Remote(ORB a_oSrv, ORB a_oClt, Dralevik.CORBA.Object a_oRef)
		{
			_PullSupplierStub stub = new _PullSupplierStub();
			// Built on the delegate rather than narrowed, so no remote call happens before the
			// test's own; with requests held, such a call would block.
			stub._set_delegate(((Dralevik.CORBA.portable.ObjectImpl)a_oClt.string_to_object(a_oSrv.object_to_string(a_oRef)))._get_delegate());
			return stub;
		}

		static POA Child(POA a_oParent, string a_strName, params Policy[] a_arPolicies)
		{
			return a_oParent.create_POA(a_strName, null, a_arPolicies);
		}

		static string Pull(PullSupplier a_oRef)
		{
			return a_oRef.pull().extract_string();
		}

		/// A call on a thread of its own (the thread pool may be slow to grow).
		static Task<string> Start(PullSupplier a_oRef)
		{
			// LongRunning gives each call a dedicated thread, so held calls cannot starve the
			// others.
			return Task.Factory.StartNew(() => Pull(a_oRef), TaskCreationOptions.LongRunning);
		}

		[Fact]
		public void ActivatedObjectIsCalledFromAnotherOrb()
		{
			WithOrbs((srv, root, clt) =>
			{
				Supplier s = new Supplier(), t = new Supplier();
				byte[] oid = root.activate_object(s);
				// The id returned by activate_object is the one the POA Current reports during the
				// call.
				Assert.Equal(oid, Id(Pull(Remote(srv, clt, s._this()))));
				POA poa = Child(root, "Users", root.create_lifespan_policy(LifespanPolicyValue.PERSISTENT), root.create_id_assignment_policy(IdAssignmentPolicyValue.USER_ID));
				poa.activate_object_with_id(Id("alice"), t);
				Assert.Equal("alice", Pull(Remote(srv, clt, t._this())));
				Assert.Equal("alice", Pull(Remote(srv, clt, poa.id_to_reference(Id("alice")))));
				Assert.IsType<Supplier>(root.reference_to_servant(t.m_oMade));
				Supplier u = new Supplier();
				// A servant of the client ORB is found as the same instance in that ORB's own
				// RootPOA.
				Assert.Same(u, ((POA)clt.resolve_initial_references("RootPOA")).reference_to_servant(u._this(clt)));
			});
		}

		/// The operations of an IDLType, as a tie's delegate implements them.
		class IdlTypeOps : IDLTypeOperations
		{
			public int m_iDestroyed = 0;
			public TypeCode type { get { return null; } }
			public DefinitionKind def_kind { get { return DefinitionKind.dk_Alias; } }
			public void destroy() { m_iDestroyed++; }
		}

		[Fact]
		public void TiesPassCallsToTheirOperationsDelegate()
		{
			WithOrbs((srv, root, clt) =>
			{
				IdlTypeOps d = new IdlTypeOps();
				// Both ties share one delegate, so its count reaches 2 from the two destroy calls.
				IDLTypePOATie t = new IDLTypePOATie(d);
				IRObjectPOATie u = new IRObjectPOATie(d);
				root.activate_object(t);
				root.activate_object(u);
				IDLType rt = IDLTypeHelper.narrow(clt.string_to_object(srv.object_to_string(root.servant_to_reference(t))));
				IRObject ru = IRObjectHelper.narrow(clt.string_to_object(srv.object_to_string(root.servant_to_reference(u))));
				Assert.Null(rt.type);
				Assert.Equal(DefinitionKind.dk_Alias, rt.def_kind);
				Assert.Equal(DefinitionKind.dk_Alias, ru.def_kind);
				rt.destroy();
				ru.destroy();
				Assert.Equal(2, d.m_iDestroyed);
			});
		}

		[Fact]
		public void DefaultServantAnswersAnyObjectId()
		{
			WithOrbs((srv, root, clt) =>
			{
				POA poa = Child(root, "Any", root.create_request_processing_policy(RequestProcessingPolicyValue.USE_DEFAULT_SERVANT), root.create_id_uniqueness_policy(IdUniquenessPolicyValue.MULTIPLE_ID), root.create_servant_retention_policy(ServantRetentionPolicyValue.NON_RETAIN), root.create_id_assignment_policy(IdAssignmentPolicyValue.USER_ID));
				Supplier s = new Supplier();
				// There is no default servant until set_servant.
				Assert.Throws<NoServant>(() => poa.get_servant());
				poa.set_servant(s);
				Assert.Same(s, poa.get_servant());
				Assert.Equal("x", Pull(Remote(srv, clt, poa.create_reference_with_id(Id("x"), PullSupplierHelper.id()))));
				Assert.Equal("y", Pull(Remote(srv, clt, poa.create_reference_with_id(Id("y"), PullSupplierHelper.id()))));
				// During the call for y, _this_object gives the target reference, so its id is y.
				Assert.Equal(Id("y"), poa.reference_to_id(s.m_oThis));
				// Any id, even one never referenced, maps to the default servant.
				Assert.Same(s, poa.id_to_servant(Id("z")));
			});
		}

		[Fact]
		public void PoaManagerHoldsDiscardsAndDeactivates()
		{
			WithOrbs((srv, root, clt) =>
			{
				POAManager m = root.the_POAManager;
				Assert.Equal("RootPOAManager", m.get_id());
				PullSupplier r = Remote(srv, clt, new Supplier()._this(srv));
				m.hold_requests(false);
				Assert.Equal(Dralevik.PortableServer.POAManagerPackage.State.HOLDING, m.get_state());
				Task<string> call = Start(r);
				// Held: the call must still be waiting after 300 ms.
				Assert.False(call.Wait(300));
				m.activate();
				Assert.True(call.Wait(2000));
				m.discard_requests(false);
				// Discarding answers TRANSIENT at once.
				Assert.Throws<TRANSIENT>(() => Pull(r));
				m.hold_requests(false);
				call = Start(r);
				// Lets the call reach the server and be held before the deactivate.
				Thread.Sleep(200);
				m.deactivate(false, false);
				// The held request is rejected with OBJ_ADAPTER; Wait wraps it in an
				// AggregateException.
				Assert.Throws<OBJ_ADAPTER>(() => { try { call.Wait(2000); } catch (AggregateException e) { throw e.InnerException; } });
				Assert.Equal(Dralevik.PortableServer.POAManagerPackage.State.INACTIVE, m.get_state());
				// Deactivation is final: the manager cannot be activated again.
				Assert.Throws<Dralevik.PortableServer.POAManagerPackage.AdapterInactive>(() => m.activate());
			});
		}

		[Fact]
		public void PoaCurrentGivesTheCallsPoaIdReferenceAndServant()
		{
			WithOrbs((srv, root, clt) =>
			{
				Dralevik.PortableServer.Current cur = CurrentHelper.narrow(srv.resolve_initial_references("POACurrent"));
				// Outside a call there is no context.
				Assert.Throws<Dralevik.PortableServer.CurrentPackage.NoContext>(() => cur.get_POA());
				POA poa = Child(root, "Cur", root.create_id_assignment_policy(IdAssignmentPolicyValue.USER_ID));
				Supplier s = new Supplier();
				poa.activate_object_with_id(Id("carol"), s);
				Assert.Equal("carol", Pull(Remote(srv, clt, poa.id_to_reference(Id("carol")))));
				Assert.Equal("Cur", s.m_strPoa);
				Assert.Same(s, s.m_oServant);
				Assert.Equal(Id("carol"), poa.reference_to_id(s.m_oRef));
			});
		}

		[Fact]
		public void AliasAndDefaultPoaReachObjectsByCorbaloc()
		{
			WithOrbs((srv, root, clt) =>
			{
				string loc = "corbaloc::127.0.0.1:" + ((Dralevik.CORBA.Impl.ORBImpl)srv).prop.m_strPort + "/";
				POA named = Child(root, "Named", root.create_id_assignment_policy(IdAssignmentPolicyValue.USER_ID));
				named.activate_object_with_id(Id("bob"), new Supplier());
				named.activate_object_with_id(Id("\u00e9ve"), new Supplier());
				POA dflt = Child(root, "Dflt", root.create_request_processing_policy(RequestProcessingPolicyValue.USE_DEFAULT_SERVANT), root.create_id_uniqueness_policy(IdUniquenessPolicyValue.MULTIPLE_ID));
				dflt.set_servant(new Supplier());
				// Aliases set at run time; "Bob" comes from -ORBKeyAlias at start.
				_ORB.setAlias(srv, "Bob2", "RootPOA/Named/-MC-/bob");
				_ORB.setAlias(srv, "Eve", "RootPOA/Named/-MC-/\u00e9ve");
				Assert.Equal("\u00e9ve", Pull(PullSupplierHelper.narrow(clt.string_to_object(loc + "Eve"))));
				Assert.Equal("bob", Pull(PullSupplierHelper.narrow(clt.string_to_object(loc + "Bob"))));
				Assert.Equal("bob", Pull(PullSupplierHelper.narrow(clt.string_to_object(loc + "Bob2"))));
				Assert.Equal("bob", Pull(PullSupplierHelper.narrow(clt.string_to_object(loc + "RootPOA/Named/-MC-/bob"))));
				// A key that matches no alias or POA goes to the default POA Dflt, whose servant
				// answers with the whole key as object id.
				Assert.Equal("anything", Pull(PullSupplierHelper.narrow(clt.string_to_object(loc + "anything"))));
			}, "-ORBKeyAlias", "Bob", "RootPOA/Named/-MC-/bob", "-DefaultPOA", "Dflt");
		}

		[Fact]
		public void PolicyCombinationsAndThePoaTree()
		{
			WithOrbs((srv, root, clt) =>
			{
				Policy usr = root.create_id_assignment_policy(IdAssignmentPolicyValue.USER_ID), multi = root.create_id_uniqueness_policy(IdUniquenessPolicyValue.MULTIPLE_ID);
				Policy dflt = root.create_request_processing_policy(RequestProcessingPolicyValue.USE_DEFAULT_SERVANT), nonRetain = root.create_servant_retention_policy(ServantRetentionPolicyValue.NON_RETAIN);
				Policy implicitAct = root.create_implicit_activation_policy(ImplicitActivationPolicyValue.IMPLICIT_ACTIVATION);
				// index is the position of the rejected policy in the array passed.
				Assert.Equal(1, Assert.Throws<InvalidPolicy>(() => Child(root, "B1", usr, dflt)).index);
				Assert.Equal(0, Assert.Throws<InvalidPolicy>(() => Child(root, "B2", nonRetain)).index);
				Assert.Equal(1, Assert.Throws<InvalidPolicy>(() => Child(root, "B3", usr, implicitAct)).index);
				Assert.Equal(0, Assert.Throws<InvalidPolicy>(() => Child(root, "B4", implicitAct, nonRetain, dflt, multi)).index);
				// A rejected create leaves no child behind.
				Assert.Empty(root.the_children);
				POA a = Child(root, "A", root.create_thread_policy(ThreadPolicyValue.SINGLE_THREAD_MODEL), root.create_lifespan_policy(LifespanPolicyValue.PERSISTENT), usr, multi, nonRetain, dflt, root.create_implicit_activation_policy(ImplicitActivationPolicyValue.NO_IMPLICIT_ACTIVATION));
				POA b = Child(a, "B", implicitAct);
				Assert.Throws<AdapterAlreadyExists>(() => Child(root, "A"));
				Assert.Same(a, root.find_POA("A", false));
				Assert.Same(b, a.find_POA("B", false));
				Assert.Throws<AdapterNonExistent>(() => root.find_POA("B", false));
				Assert.Equal("B", b.the_name);
				Assert.Same(a, b.the_parent);
				Assert.Null(root.the_parent);
				Assert.Equal(new POA[] { a }, root.the_children);
				PullSupplier r = Remote(srv, clt, new Supplier()._this(srv));
				Supplier s = new Supplier();
				PullSupplier rb = Remote(srv, clt, b.servant_to_reference(s));
				Assert.Equal(b.servant_to_id(s), Id(Pull(rb)));
				root.the_POAManager.hold_requests(false);
				// Requests are held, so the call to B is still pending when A is destroyed.
				Task<string> held = Start(rb);
				Thread.Sleep(200);
				// Destroying A destroys its child B as well.
				a.destroy(false, false);
				root.the_POAManager.activate();
				// Once requests flow again, the held call finds B gone.
				Assert.Throws<OBJECT_NOT_EXIST>(() => { try { held.Wait(2000); } catch (AggregateException e) { throw e.InnerException; } });
				Assert.Empty(root.the_children);
				Assert.Throws<AdapterNonExistent>(() => root.find_POA("A", false));
				Assert.Throws<OBJECT_NOT_EXIST>(() => b.the_name);
				Assert.Throws<OBJECT_NOT_EXIST>(() => Pull(rb));
				// Objects of RootPOA are unaffected.
				Pull(r);
				// The name A is free again after destroy.
				Child(root, "A");
				((Dralevik.CORBA.Impl.PortableServer.POAImpl)root).the_activator = new Activator();
				// With false the activator is not asked.
				Assert.Throws<AdapterNonExistent>(() => root.find_POA("Made", false));
				// With true the activator creates Made and the lookup returns it.
				POA made = root.find_POA("Made", true);
				Assert.Equal("Made", made.the_name);
				Assert.Same(made, root.find_POA("Made", false));
			});
		}

		/// Creates the child POA it is asked for.
		class Activator : AdapterActivator
		{
			public bool unknown_adapter(POA a_oParent, string a_strName)
			{
				// Created with no manager and no policies; returning true tells the POA that the
				// adapter now exists.
				a_oParent.create_POA(a_strName, null, null);
				return true;
			}
		}

		[Fact]
		public void SingleThreadPoaServesConcurrentCallsOneAfterTheOther()
		{
			WithOrbs((srv, root, clt) =>
			{
				POA poa = Child(root, "Single", root.create_thread_policy(ThreadPolicyValue.SINGLE_THREAD_MODEL), root.create_implicit_activation_policy(ImplicitActivationPolicyValue.IMPLICIT_ACTIVATION));
				Slow s = new Slow();
				PullSupplier r = Remote(srv, clt, poa.servant_to_reference(s));
				Task<string>[] calls = { Start(r), Start(r), Start(r) };
				// Three calls of 150 ms each run in turn, about 450 ms in all.
				Assert.True(Task.WaitAll(calls, 3000));
				Assert.Equal(1, s.m_iMax);
			});
		}

		/// Sleeps in pull() and counts how many calls ran at once.
		class Slow : PullSupplierPOA
		{
			int m_iIn;
			public int m_iMax;
			public override Any pull()
			{
				// m_iMax is the most calls seen inside pull at one time.
				m_iMax = Math.Max(m_iMax, Interlocked.Increment(ref m_iIn));
				Thread.Sleep(150);
				Interlocked.Decrement(ref m_iIn);
				Any a = _orb().create_any();
				a.insert_string("");
				return a;
			}
		}

		[Fact]
		public void ActivationRulesAndWrongPolicy()
		{
			WithOrbs((srv, root, clt) =>
			{
				POA usr = Child(root, "U", root.create_id_assignment_policy(IdAssignmentPolicyValue.USER_ID), root.create_id_uniqueness_policy(IdUniquenessPolicyValue.MULTIPLE_ID));
				Supplier s = new Supplier(), t = new Supplier();
				// USER_ID rules out ids from the POA, MULTIPLE_ID without implicit activation
				// rules out looking a servant up, and get_servant needs a default servant.
				Assert.Throws<WrongPolicy>(() => usr.activate_object(s));
				Assert.Throws<WrongPolicy>(() => usr.create_reference(PullSupplierHelper.id()));
				Assert.Throws<WrongPolicy>(() => usr.get_servant());
				Assert.Throws<WrongPolicy>(() => usr.servant_to_id(s));
				Assert.Throws<WrongPolicy>(() => usr.servant_to_reference(s));
				POA mi = Child(root, "MI", root.create_id_uniqueness_policy(IdUniquenessPolicyValue.MULTIPLE_ID), root.create_implicit_activation_policy(ImplicitActivationPolicyValue.IMPLICIT_ACTIVATION));
				// MULTIPLE_ID with implicit activation activates t again on each call, under a new
				// id.
				Assert.NotEqual(mi.reference_to_id(mi.servant_to_reference(t)), mi.reference_to_id(mi.servant_to_reference(t)));
				usr.activate_object_with_id(Id("1"), s);
				// MULTIPLE_ID lets one servant serve two ids; an id already in use is still
				// refused.
				usr.activate_object_with_id(Id("2"), s);
				Assert.Throws<ObjectAlreadyActive>(() => usr.activate_object_with_id(Id("1"), t));
				Assert.Equal("1", Pull(Remote(srv, clt, usr.id_to_reference(Id("1")))));
				Assert.Equal("2", Pull(Remote(srv, clt, usr.id_to_reference(Id("2")))));
				Assert.Same(s, usr.id_to_servant(Id("2")));
				Assert.Same(s, usr.reference_to_servant(usr.id_to_reference(Id("2"))));
				Assert.Throws<WrongAdapter>(() => usr.reference_to_id(root.servant_to_reference(t)));
				// A reference whose key is not from this POA is refused, whatever its host and
				// port.
				Assert.Throws<WrongAdapter>(() => usr.reference_to_id(srv.string_to_object("corbaloc::127.0.0.1:1/RootPOA/U")));
				// t was activated implicitly on RootPOA by servant_to_reference above.
				Assert.Throws<ServantAlreadyActive>(() => root.activate_object(t));
				Assert.Equal(root.servant_to_id(t), root.reference_to_id(root.servant_to_reference(t)));
				// A reference without a servant: calls fail until an object is activated under its
				// id, after which the same reference works.
				Dralevik.CORBA.Object later = root.create_reference(PullSupplierHelper.id());
				PullSupplier rl = Remote(srv, clt, later);
				Assert.Throws<OBJECT_NOT_EXIST>(() => Pull(rl));
				root.activate_object_with_id(root.reference_to_id(later), new Supplier());
				Assert.Equal(root.reference_to_id(later), Id(Pull(rl)));
			});
		}

		[Fact]
		public void ServantLookupWhileAnotherThreadActivatesAndDeactivates()
		{
			WithOrbs((srv, root, clt) =>
			{
				Supplier s = new Supplier();
				byte[] oid = root.activate_object(s);
				// A hundred more entries, so lookups run over a filled map.
				for (int i = 0; i < 100; i++)
					root.activate_object(new Supplier());
				// 2000 activate and deactivate cycles on another thread while this one keeps
				// looking s up.
				Task churn = Task.Factory.StartNew(() => { for (int i = 0; i < 2000; i++) root.deactivate_object(root.activate_object(new Supplier())); }, TaskCreationOptions.LongRunning);
				while (!churn.IsCompleted)
					Assert.Equal(oid, root.servant_to_id(s));
				// Rethrows any failure of the churn.
				churn.Wait();
			});
		}

		[Fact]
		public void DeactivatedObjectDoesNotExist()
		{
			WithOrbs((srv, root, clt) =>
			{
				Supplier s = new Supplier();
				byte[] oid = root.activate_object(s);
				PullSupplier r = Remote(srv, clt, root.id_to_reference(oid));
				Pull(r);
				root.deactivate_object(oid);
				Assert.Throws<OBJECT_NOT_EXIST>(() => Pull(r));
				// A second deactivate of the same id is refused.
				Assert.Throws<ObjectNotActive>(() => root.deactivate_object(oid));
				Assert.Throws<ObjectNotActive>(() => root.id_to_servant(oid));
				// NoImpl has default policies, which do not activate implicitly, and s is not
				// active there.
				Assert.Throws<ServantNotActive>(() => Child(root, "NoImpl").servant_to_reference(s));
			});
		}

		[Fact]
		public void PoaManagerFactoryCreatesListsAndFindsManagers()
		{
			WithOrbs((srv, root, clt) =>
			{
				POAManagerFactory f = root.the_POAManagerFactory;
				POAManager m = f.create_POAManager("Own", null);
				Assert.Throws<Dralevik.PortableServer.POAManagerFactoryPackage.ManagerAlreadyExists>(() => f.create_POAManager("Own", null));
				Assert.Same(m, f.find("Own"));
				Assert.Same(root.the_POAManager, f.find("RootPOAManager"));
				Assert.Null(f.find("None"));
				// Own and RootPOAManager.
				Assert.Equal(2, f.list().Length);
				POA poa = root.create_POA("Own", m, null);
				Assert.Same(m, poa.the_POAManager);
				Supplier s = new Supplier();
				poa.activate_object(s);
				PullSupplier r = Remote(srv, clt, poa.servant_to_reference(s));
				Task<string> call = Start(r);
				// A new manager starts out holding, so the call waits.
				Assert.False(call.Wait(300));
				// Holding the root manager does not stop calls to a POA of another manager.
				root.the_POAManager.hold_requests(false);
				m.activate();
				Assert.True(call.Wait(2000));
			});
		}
	}
}
