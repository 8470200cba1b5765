/*
 * Fieldless sealed user exception; neither constructor passes its reason on.
 */
namespace Dralevik.PortableServer.POAPackage
{
	public sealed class AdapterAlreadyExists : Dralevik.CORBA.UserException
	{
		public AdapterAlreadyExists()
		{
		}

		public AdapterAlreadyExists(string _reason)
		{
		}
	}
}
