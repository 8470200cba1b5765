/*
 * Fieldless sealed user exception; both constructors build it without a reason.
 */
namespace Dralevik.PortableServer.POAPackage
{
	public sealed class ServantAlreadyActive : Dralevik.CORBA.UserException
	{
		public ServantAlreadyActive()
		{
		}

		public ServantAlreadyActive(string _reason)
		{
		}
	}
}
