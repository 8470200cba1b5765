using Dralevik.CORBA;
using Dralevik.CosEventComm;
using Dralevik.CosNaming;
using Dralevik.PortableServer;
using Xunit;

namespace Dralevik.Tests
{
	public class EmbeddedNameServiceTest
	{
		class Supplier : PullSupplierPOA { }

		[Fact]
		public void NameBoundInTheEmbeddedServiceIsSeenByNameclt()
		{
			POA root;
			ORB orb = Peers.StartOrb(out root, "-EmbeddedNameService", "TRUE");
			try
			{
				Supplier servant = new Supplier();
				root.activate_object(servant);
				Object obj = root.servant_to_reference(servant);
				// Bound in the ORB's embedded service; read back through NameService and by the
				// external nameclt over corbaloc on this ORB's port.
				_ORB.rebindEmbeddedNameService(orb, "x", obj);
				NamingContextExt nc = NamingContextExtHelper.narrow(orb.resolve_initial_references("NameService"));
				Assert.Equal(orb.object_to_string(obj), orb.object_to_string(nc.resolve_str("x")));
				string port = ((Dralevik.CORBA.Impl.ORBImpl)orb).prop.m_strPort;
				string list = Peers.Run("nameclt", "-ORBInitRef NameService=corbaloc::127.0.0.1:" + port + "/NameService list");
				// Exact line match, so x only as part of a longer line does not pass.
				Assert.Contains("x", list.Split('\n'));
			}
			finally
			{
				orb.destroy();
			}
		}
	}
}
