/*
 * Declares Bounds and BadKind, user exceptions that each offer a default constructor and one
 * passing a reason string to UserException.
 */
using Dralevik.CORBA;
namespace Dralevik.CORBA.TypeCodePackage
{
	public class Bounds : UserException
	{
		public Bounds(): base()
		{
		}
		public Bounds(string _reason): base(_reason)
		{
		}
	}
	public class BadKind : UserException
	{
		public BadKind(): base()
		{
		}
		public BadKind(string _reason): base(_reason)
		{
		}
	}
}
