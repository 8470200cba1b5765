/*
 * Fieldless user exception; neither constructor forwards a reason to the base.
 */
namespace Dralevik.PortableServer.CurrentPackage
{
	public sealed class NoContext : Dralevik.CORBA.UserException
	{
		public NoContext()
		{
		}

		public NoContext(string _reason)
		{
		}
	}
}
