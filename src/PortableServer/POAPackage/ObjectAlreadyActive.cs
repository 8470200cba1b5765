/*
 * Fieldless sealed user exception; the string constructor forwards its reason to the base.
 */
namespace Dralevik.PortableServer.POAPackage
{
	public sealed class ObjectAlreadyActive : Dralevik.CORBA.UserException
	{
		public ObjectAlreadyActive()
		{
		}

		public ObjectAlreadyActive(string _reason) : base(_reason)
		{
		}
	}
}
