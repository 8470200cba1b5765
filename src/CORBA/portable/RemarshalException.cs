/*
 * The stubs catch this exception and then resend the request from scratch.
 */
using Dralevik.CORBA;

namespace Dralevik.CORBA.portable
{
	public class RemarshalException : SystemException
	{
		public RemarshalException():base(null, 0, CompletionStatus.COMPLETED_MAYBE)
		{
		}
	}
}
