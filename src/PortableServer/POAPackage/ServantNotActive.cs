/*
 * Fieldless sealed user exception; the string constructor drops its reason.
 */
namespace Dralevik.PortableServer.POAPackage
{
	public sealed class ServantNotActive : Dralevik.CORBA.UserException
	{
		public ServantNotActive()
		{
		}

		public ServantNotActive(string _reason)
		{
		}
	}
}
