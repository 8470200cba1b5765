/*
 * Fieldless user exception; both constructors use the parameterless base constructor, so no reason
 * is kept.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.PortableServer.POAManagerFactoryPackage
{
	public class ManagerAlreadyExists : Dralevik.CORBA.UserException
	{
		public ManagerAlreadyExists() : base()
		{
		}

		public ManagerAlreadyExists(string _reason)
		{
		}
	} // class ManagerAlreadyExists
}
