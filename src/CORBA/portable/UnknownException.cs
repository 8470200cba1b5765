/*
 * System exception that keeps any object in originalEx, with an empty message, minor 0 and
 * COMPLETED_MAYBE.
 */
using Dralevik.CORBA;

namespace Dralevik.CORBA.portable
{
	public class UnknownException : SystemException
	{
		public object originalEx;
		
		public UnknownException(object ex) : base("",0,CompletionStatus.COMPLETED_MAYBE)
		{
			this.originalEx = ex;
		}
	}
}
