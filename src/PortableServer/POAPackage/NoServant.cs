/*
 * Fieldless sealed user exception; neither constructor forwards a reason.
 */
namespace Dralevik.PortableServer.POAPackage
{
	public sealed class NoServant : Dralevik.CORBA.UserException
	{
		public NoServant()
		{
		}

		public NoServant(string _reason)
		{
		}
	}
}
