using Dralevik.CORBA;
using Dralevik.CosEventComm;
using Dralevik.PortableServer;
using Xunit;

namespace Dralevik.Tests
{
	public class OrbStartTest
	{
		class Supplier : PullSupplierPOA { }

		[Fact]
		public void ReferenceOfActivatedServantRoundTripsThroughItsString()
		{
			POA root;
			ORB orb = Peers.StartOrb(out root);
			Supplier servant = new Supplier();
			root.activate_object(servant);
			string ior = orb.object_to_string(root.servant_to_reference(servant));
			Assert.StartsWith("IOR:", ior);
			// Parsing an IOR and writing it again must give the same string.
			Assert.Equal(ior, orb.object_to_string(orb.string_to_object(ior)));
			orb.destroy();
		}
	}
}
