/*
 * Fieldless sealed user exception; its string constructor does not forward the reason.
 */
namespace Dralevik.PortableServer.POAPackage
{
	public sealed class AdapterNonExistent : Dralevik.CORBA.UserException
	{
		public AdapterNonExistent()
		{
		}

		public AdapterNonExistent(string _reason)
		{
		}
	}
}
