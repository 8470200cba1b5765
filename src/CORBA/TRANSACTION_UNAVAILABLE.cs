/*
 * Declares the TRANSACTION_UNAVAILABLE system exception. Every constructor first runs the matching
 * SystemException constructor and then assigns the TRANSACTION_UNAVAILABLE repository id to strID.
 */
using System;
namespace Dralevik.CORBA
{
	public class TRANSACTION_UNAVAILABLE : SystemException
	{
		/// <summary>
		/// The parameterless form gives a null reason, minor code 0 and COMPLETED_MAYBE, because
		/// nothing is known about completion.
		/// </summary>
		public TRANSACTION_UNAVAILABLE():
			base(null, 0, CompletionStatus.COMPLETED_MAYBE)
		{
			strID = "IDL:omg.org/CORBA/TRANSACTION_UNAVAILABLE:1.0";
		}
		public TRANSACTION_UNAVAILABLE(string _reason):
			base(_reason)
		{
			strID = "IDL:omg.org/CORBA/TRANSACTION_UNAVAILABLE:1.0";
		}
		public TRANSACTION_UNAVAILABLE(uint minor, CompletionStatus completed):
			base(minor, completed)
		{
			strID = "IDL:omg.org/CORBA/TRANSACTION_UNAVAILABLE:1.0";
		}
		public TRANSACTION_UNAVAILABLE(string _reason, uint minor, CompletionStatus completed):
			base(_reason, minor, completed)
		{
			strID = "IDL:omg.org/CORBA/TRANSACTION_UNAVAILABLE:1.0";
		}
	} // class TRANSACTION_UNAVAILABLE
} // namespace Dralevik.CORBA
