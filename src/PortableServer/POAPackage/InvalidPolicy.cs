/*
 * Sealed user exception carrying a short index; only the two-argument constructor also passes a
 * reason to the base.
 */
namespace Dralevik.PortableServer.POAPackage
{
	public sealed class InvalidPolicy : Dralevik.CORBA.UserException
	{
		public short index;
		
		public InvalidPolicy()
		{
		}

		public InvalidPolicy(string _reason, short index) : base(_reason)
		{
			this.index = index;
		}

		public InvalidPolicy(short index)
		{
			this.index = index;
		}
	}
}
