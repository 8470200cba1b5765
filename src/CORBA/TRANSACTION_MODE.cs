/*
 * Defines the TRANSACTION_MODE system exception. Each constructor hands its arguments to
 * SystemException and then sets strID to this type's repository id.
 */
using System;
namespace Dralevik.CORBA
{
	public class TRANSACTION_MODE : SystemException
	{
		public TRANSACTION_MODE():
			base(null, 0, CompletionStatus.COMPLETED_MAYBE)
		{
			strID = "IDL:omg.org/CORBA/TRANSACTION_MODE:1.0";
		}
		/// <summary>
		/// Only the reason is passed on, so the minor code and completion status are left to the
		/// SystemException(string) constructor.
		/// </summary>
		public TRANSACTION_MODE(string _reason):
			base(_reason)
		{
			strID = "IDL:omg.org/CORBA/TRANSACTION_MODE:1.0";
		}
		public TRANSACTION_MODE(uint minor, CompletionStatus completed):
			base(minor, completed)
		{
			strID = "IDL:omg.org/CORBA/TRANSACTION_MODE:1.0";
		}
		public TRANSACTION_MODE(string _reason, uint minor, CompletionStatus completed):
			base(_reason, minor, completed)
		{
			strID = "IDL:omg.org/CORBA/TRANSACTION_MODE:1.0";
		}
	} // class TRANSACTION_MODE
} // namespace Dralevik.CORBA
