/*
 * Fieldless sealed user exception; neither constructor keeps the given reason.
 */
namespace Dralevik.PortableServer.POAPackage
{
	public sealed class WrongAdapter : Dralevik.CORBA.UserException
	{
		public WrongAdapter()
		{
		}

		public WrongAdapter(string _reason)
		{
		}
	}
}
