/*
 * System exception carrying an int offset, with an empty message, minor 0 and COMPLETED_MAYBE.
 */
using System;
using Dralevik.CORBA;

namespace Dralevik.CORBA.portable
{
	public class IndirectionException : SystemException
	{
		public int offset;
		
		public IndirectionException(int offset) : base("",0,CompletionStatus.COMPLETED_MAYBE)
		{
			this.offset = offset;
		}
	}
}
