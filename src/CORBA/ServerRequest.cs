/*
 * Base server request in which only op_name does work, by calling operation. Unless a subclass
 * overrides operation, operation, set_result and set_exception all throw NO_IMPLEMENT.
 */
namespace Dralevik.CORBA
{
	//
	// IDL:omg.org/CORBA/ServerRequest:1.0
	//

	public abstract class ServerRequest
	{

		// public methods

		public virtual string op_name()
		{
			return operation();
		}

		public virtual string operation()
		{
			throw new NO_IMPLEMENT();
		}

		/// <summary>
		/// set_result is not virtual, so result ends in NO_IMPLEMENT whatever the subclass, and
		/// except behaves the same way through set_exception.
		/// </summary>
		public void result(Any any)
		{
			set_result(any);
		}

		public void set_result(Any any)
		{
			throw new NO_IMPLEMENT();
		}

		public void except(Any any)
		{
			set_exception(any);
		}

		public void set_exception(Any any)
		{
			throw new NO_IMPLEMENT();
		}
	}
}
