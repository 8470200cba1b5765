using System;
using System.IO;
using System.Threading;
using Dralevik.CORBA;
using Dralevik.CosEventComm;
using Dralevik.PortableServer;

/// The library's example: a server that offers a CosEventComm PullSupplier, and a client that pulls from it.
///   server <ior-file> [ORB options]   start an ORB, serve the supplier, write its IOR to the file, run
///   client <ior-file> [ORB options]   read the IOR, pull one event, print it; "stop" as last word ends the server
class Program
{
	class Supplier : PullSupplierPOA
	{
		ORB m_oOrb;
		int m_iCount = 0;

		public Supplier(ORB a_oOrb)
		{
			m_oOrb = a_oOrb;
		}

		public override Any pull()
		{
			Any any = m_oOrb.create_any();
			// Interlocked keeps event numbers distinct when pulls run concurrently; the first
			// event is "event 1".
			any.insert_string("event " + Interlocked.Increment(ref m_iCount) + " from " + m_oOrb.id());
			return any;
		}

		public override Any try_pull(out bool a_bHasEvent)
		{
			// Always reports an event, so try_pull never comes back empty here.
			a_bHasEvent = true;
			return pull();
		}

		public override void disconnect_pull_supplier()
		{
			// This ends orb.run in Main, which then destroys the ORB and exits. False means
			// requests already in progress are not waited for.
			m_oOrb.shutdown(false);
		}
	}

	static int Main(string[] a_args)
	{
		if (a_args.Length < 2)
		{
			Console.WriteLine("usage: Example server|client <ior-file> [ORB options] [stop]");
			return 2;
		}
		string[] orbArgs = a_args[2..];
		if (a_args[0] == "server")
		{
			ORB orb = _ORB.init(orbArgs, "ExampleServer");
			POA root = (POA)orb.resolve_initial_references("RootPOA");
			root.the_POAManager.activate();
			Supplier servant = new Supplier(orb);
			root.activate_object(servant);
			_ORB.wrIORtoFile(a_args[1], root.servant_to_reference(servant));
			Console.WriteLine("server ready");
			orb.run();
			orb.destroy();
			return 0;
		}
		// A trailing "stop" is removed before the options reach the ORB.
		bool bStop = orbArgs.Length > 0 && orbArgs[^1] == "stop";
		ORB clt = _ORB.init(bStop ? orbArgs[..^1] : orbArgs, "ExampleClient");
		PullSupplier supplier = PullSupplierHelper.narrow(clt.string_to_object(File.ReadAllText(a_args[1]).Trim()));
		Console.WriteLine(supplier.pull().extract_string());
		if (bStop)
			supplier.disconnect_pull_supplier();
		clt.destroy();
		return 0;
	}
}
