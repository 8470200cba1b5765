/*
 * Declares the TRANSACTION_REQUIRED system exception. All four constructors forward to the
 * matching SystemException constructor and then record the TRANSACTION_REQUIRED repository id in
 * strID.
 */
using System;
namespace Dralevik.CORBA
{
	public class TRANSACTION_REQUIRED : SystemException
	{
		/// <summary>
		/// With no arguments the reason is null, the minor code is 0 and the status is
		/// COMPLETED_MAYBE.
		/// </summary>
		public TRANSACTION_REQUIRED():
			base(null, 0, CompletionStatus.COMPLETED_MAYBE)
		{
			strID = "IDL:omg.org/CORBA/TRANSACTION_REQUIRED:1.0";
		}
		public TRANSACTION_REQUIRED(string _reason):
			base(_reason)
		{
			strID = "IDL:omg.org/CORBA/TRANSACTION_REQUIRED:1.0";
		}
		public TRANSACTION_REQUIRED(uint minor, CompletionStatus completed):
			base(minor, completed)
		{
			strID = "IDL:omg.org/CORBA/TRANSACTION_REQUIRED:1.0";
		}
		public TRANSACTION_REQUIRED(string _reason, uint minor, CompletionStatus completed):
			base(_reason, minor, completed)
		{
			strID = "IDL:omg.org/CORBA/TRANSACTION_REQUIRED:1.0";
		}
	} // class TRANSACTION_REQUIRED
} // namespace Dralevik.CORBA
