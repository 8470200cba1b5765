/*
 * Abstract request that exposes its operation name and a setter for the expected return type.
 */
namespace Dralevik.CORBA
{
	public abstract class Request {
		public abstract string operation();
		public abstract void set_return_type (TypeCode tc);
	}
}
