/*
 * Fieldless sealed user exception; its reason argument is not forwarded.
 */
namespace Dralevik.PortableServer.POAPackage
{
	public sealed class WrongPolicy : Dralevik.CORBA.UserException
	{
		public WrongPolicy()
		{
		}

		public WrongPolicy(string _reason)
		{
		}
	}
}
