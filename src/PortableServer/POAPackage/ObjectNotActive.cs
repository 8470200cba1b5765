/*
 * Fieldless sealed user exception; the reason argument is not passed to the base.
 */
namespace Dralevik.PortableServer.POAPackage
{
	public sealed class ObjectNotActive : Dralevik.CORBA.UserException
	{
		public ObjectNotActive()
		{
		}

		public ObjectNotActive(string _reason)
		{
		}
	}
}
