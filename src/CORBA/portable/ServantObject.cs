/*
 * Holds a servant reference, typed only as object, in a public field.
 */
namespace Dralevik.CORBA.portable
{
	public class ServantObject
	{
		public object servant;
	}
}
