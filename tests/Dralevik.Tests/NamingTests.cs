using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Dralevik.CORBA;
using Dralevik.CosEventComm;
using Dralevik.CosNaming;
using Dralevik.CosNaming.NamingContextPackage;
using Dralevik.PortableServer;
using Xunit;

namespace Dralevik.Tests
{
	/// The CosNaming client against omniNames on loopback (one omniNames per test).
	public class NamingTests : IDisposable
	{
		/// <summary>
		/// Only its reference is needed: WithOrb activates it so that bindings have a live object
		/// to point at.
		/// </summary>
		class Supplier : PullSupplierPOA { }

		/// A naming context that answers every request with CannotProceed{m_oCxt, the name it got}.
		class Proceedless : Servant, Dralevik.CORBA.portable.InvokeHandler
		{
			public NamingContext m_oCxt;

			public override string[] _all_interfaces(POA a_oPoa, byte[] a_oId)
			{
				// Reports the NamingContext id, so the narrow in the test succeeds without a real
				// context behind it.
				return new string[] { NamingContextHelper.id() };
			}

			public Dralevik.CORBA.portable.OutputStream _invoke(string a_strOp, Dralevik.CORBA.portable.InputStream a_oIn, Dralevik.CORBA.portable.ResponseHandler a_oRh)
			{
				// Reads a Name as the first argument whatever the operation; resolve, the call the
				// test makes, has exactly that.
				CannotProceed e = new CannotProceed(m_oCxt, NameHelper.read(a_oIn));
				Dralevik.CORBA.portable.OutputStream o = a_oRh.createExceptionReply();
				CannotProceedHelper.write(o, e);
				return o;
			}
		}

		int m_iPort = Peers.FreePort();
		/// <summary>
		/// A data directory per test, so bindings made by one test never appear in the next.
		/// </summary>
		string m_strDir = Directory.CreateTempSubdirectory("omniNames").FullName;
		string m_strRootIOR;
		Process m_oNames;

		public NamingTests()
		{
			m_oNames = Process.Start(new ProcessStartInfo("omniNames", "-start " + m_iPort + " -always -datadir " + m_strDir + " -ORBendPoint giop:tcp:127.0.0.1:" + m_iPort) { RedirectStandardError = true });
			// Reads standard error until the root context line or its end; the empty start value
			// only enters the loop. If omniNames dies first, m_strRootIOR stays null.
			for (string line = ""; m_strRootIOR == null && line != null; line = m_oNames.StandardError.ReadLine())
				if (line.Contains("Root context is "))
					m_strRootIOR = line.Substring(line.IndexOf("IOR:")).Trim();
			// Polls up to 50 times at 50 ms, about 2.5 s, then goes on without failing.
			for (int i = 0; i < 50; i++)
			{
				try
				{
					new TcpClient("127.0.0.1", m_iPort).Close();
					break;
				}
				catch (SocketException)
				{
					Thread.Sleep(50);
				}
			}
		}

		public void Dispose()
		{
			// Killed and waited for before the directory is removed, so no process still has it in
			// use.
			m_oNames.Kill();
			m_oNames.WaitForExit();
			Directory.Delete(m_strDir, true);
		}

		string Loc
		{
			get { return "corbaloc::127.0.0.1:" + m_iPort + "/NameService"; }
		}

		string Nameclt(string a_strArgs)
		{
			return Peers.Run("nameclt", "-ORBInitRef NameService=" + Loc + " " + a_strArgs);
		}

		/// Runs a_oJob with an ORB of the given options, a reference of its own and the root context of omniNames.
		void WithOrb(Action<ORB, Dralevik.CORBA.Object, NamingContextExt> a_oJob, params string[] a_args)
		{
			POA root;
			ORB orb = Peers.StartOrb(out root, a_args);
			try
			{
				Supplier s = new Supplier();
				root.activate_object(s);
				// The root context comes from the -ORBInitRef or -ORBDefaultInitRef option the
				// test passes.
				a_oJob(orb, root.servant_to_reference(s), NamingContextExtHelper.narrow(orb.resolve_initial_references("NameService")));
			}
			finally
			{
				orb.destroy();
			}
		}

		[Fact]
		public void BindResolveListAgainstOmniNames()
		{
			WithOrb((orb, obj, nc) =>
			{
				// A remote context narrows to the generated stub, not to a local servant.
				Assert.IsType<_NamingContextExtStub>(nc);
				string ior = orb.object_to_string(obj);
				NamingContext ctx = nc.bind_new_context(nc.to_name("t.ctx"));
				nc.bind(nc.to_name("t.ctx/o"), obj);
				nc.rebind(nc.to_name("t.ctx/o"), obj);
				for (int i = 0; i < 4; i++)
					ctx.bind(nc.to_name("x" + i), obj);
				Assert.Equal(ior, orb.object_to_string(nc.resolve(nc.to_name("t.ctx/o"))));
				Assert.Equal(ior, orb.object_to_string(nc.resolve_str("t.ctx/o")));
				Assert.Equal(ior, orb.object_to_string(orb.string_to_object("corbaname::127.0.0.1:" + m_iPort + "#t.ctx/o")));
				// Sorted, as the order of a listing is not fixed; empty entries come from the
				// trailing newline.
				Assert.Equal("o x0 x1 x2 x3", string.Join(" ", Nameclt("list t.ctx").Split('\n', StringSplitOptions.RemoveEmptyEntries).Order()));
				// catior decodes both, so the IOR nameclt prints must carry the same content as
				// ours.
				Assert.Equal(Peers.Run("catior", ior), Peers.Run("catior", Nameclt("resolve t.ctx/o").Trim()));
				Binding[] bl;
				Binding b;
				BindingIterator bi;
				// Five bindings (o, x0..x3): two come back in bl, one from next_one and the last
				// two from next_n(5), which still returns true; the next next_n returns false and
				// an empty list.
				ctx.list(2, out bl, out bi);
				Assert.Equal(2, bl.Length);
				Assert.True(bi.next_one(out b));
				Assert.Equal(BindingType.nobject, b.binding_type);
				Binding[] rest;
				Assert.True(bi.next_n(5, out rest));
				Assert.Equal("o x0 x1 x2 x3", string.Join(" ", bl.Append(b).Concat(rest).Select(x => nc.to_string(x.binding_name)).Order()));
				Assert.False(bi.next_n(5, out rest));
				Assert.Empty(rest);
				bi.destroy();
				nc.unbind(nc.to_name("t.ctx/o"));
				Assert.DoesNotContain("o", Nameclt("list t.ctx").Split('\n'));
				// An escaped slash stays inside its component and is written back the same way.
				Assert.Equal("a.b/c\\/d", nc.to_string(nc.to_name("a.b/c\\/d")));
				// The space in the name becomes %20 in the URL.
				Assert.Equal("corbaname::127.0.0.1:1#a/b%20c", nc.to_url(":127.0.0.1:1", "a/b c"));
			}, "-ORBInitRef", "NameService=" + Loc);
		}

		[Fact]
		public void NamingExceptionsArriveWithTheirFields()
		{
			WithOrb((orb, obj, nc) =>
			{
				nc.bind(nc.to_name("o"), obj);
				Assert.Throws<AlreadyBound>(() => nc.bind(nc.to_name("o"), obj));
				// Nothing named c exists, so the whole name is left over.
				NotFound nf = Assert.Throws<NotFound>(() => nc.resolve_str("c/d"));
				Assert.Equal(NotFoundReason.missing_node, nf.why);
				Assert.Equal("c/d", nc.to_string(nf.rest_of_name));
				// o is bound to a plain object, so a name cannot be resolved through it.
				nf = Assert.Throws<NotFound>(() => nc.resolve(nc.to_name("o/d")));
				Assert.Equal(NotFoundReason.not_context, nf.why);
				Assert.Throws<InvalidName>(() => nc.resolve(new NameComponent[0]));
				Assert.Throws<InvalidName>(() => nc.to_name("a//b"));
				POA root = (POA)orb.resolve_initial_references("RootPOA");
				Proceedless p = new Proceedless();
				p.m_oCxt = nc;
				root.activate_object(p);
				nc.bind_context(nc.to_name("p"), NamingContextHelper.narrow(root.servant_to_reference(p)));
				// Resolution hands "x.k/y" on to the Proceedless context, which throws it back
				// with nc as cxt.
				CannotProceed cp = Assert.Throws<CannotProceed>(() => nc.resolve_str("p/x.k/y"));
				Assert.Equal("x.k/y", nc.to_string(cp.rest_of_name));
				Assert.Equal(orb.object_to_string(nc), orb.object_to_string(cp.cxt));
			}, "-ORBInitRef", "NameService=" + Loc);
		}

		[Fact]
		public void InitialReferenceFromIorFileOrDefaultAndCorbanameRir()
		{
			string file = Path.Combine(m_strDir, "ns.ior");
			// The file: form must tolerate the trailing newline.
			File.WriteAllText(file, m_strRootIOR + "\n");
			string ior = null;
			WithOrb((orb, obj, nc) =>
			{
				nc.bind(nc.to_name("o"), obj);
				ior = orb.object_to_string(obj);
				Assert.Equal(ior, orb.object_to_string(orb.string_to_object("corbaname:rir:#o")));
			}, "-ORBInitRef", "NameService=" + m_strRootIOR);
			// A second ORB reads the IOR from the file; the binding made by the first ORB is still
			// in omniNames.
			WithOrb((orb, obj, nc) => Assert.Equal(ior, orb.object_to_string(nc.resolve_str("o"))), "-ORBInitRef", "NameService=file:" + file);
			// The default init ref is only a base; the ORB adds the NameService key itself.
			WithOrb((orb, obj, nc) => Assert.Equal(ior, orb.object_to_string(orb.string_to_object("corbaname:rir:#o"))), "-ORBDefaultInitRef", "corbaloc::127.0.0.1:" + m_iPort);
		}

		[Fact]
		public void UnknownInitialReferenceIsInvalidName()
		{
			POA root;
			ORB orb = Peers.StartOrb(out root);
			try
			{
				Assert.Throws<Dralevik.CORBA.ORBPackage.InvalidName>(() => orb.resolve_initial_references("Foo"));
				// Without an init ref option, NameService is unknown too.
				Assert.Throws<Dralevik.CORBA.ORBPackage.InvalidName>(() => orb.resolve_initial_references("NameService"));
			}
			finally
			{
				orb.destroy();
			}
		}
	}
}
