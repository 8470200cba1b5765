/*
 * Fieldless user exception; both constructors call the base without a reason.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.PortableServer.POAManagerPackage
{
	public class AdapterInactive : Dralevik.CORBA.UserException
	{
		public AdapterInactive() : base()
		{
		}

		public AdapterInactive(string _reason)
		{
		}
	} // class AdapterInactive
}
