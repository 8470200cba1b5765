/*
 * User exception carrying a short error code in reason, which PolicyErrorHelper writes and reads.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.CORBA
{
	public class PolicyError : UserException
	{
		public short reason;

		public PolicyError()
		{
		}

		public PolicyError(short reason)
		{
			this.reason = reason;
		}

		public PolicyError(string _reason, short reason)
		{
			this.reason = reason;
		}
	}
}
