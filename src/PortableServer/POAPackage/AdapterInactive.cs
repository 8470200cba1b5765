/*
 * Fieldless sealed user exception; the string constructor hands its reason to the base.
 */
namespace Dralevik.PortableServer.POAPackage
{
	public sealed class AdapterInactive : Dralevik.CORBA.UserException
	{
		public AdapterInactive()
		{
		}

		public AdapterInactive(string _reason) : base(_reason)
		{
		}
	}
}
