/*
 * Defines the TRANSACTION_ROLLEDBACK system exception. Each of its four constructors delegates to
 * SystemException and afterwards stores this type's repository id in strID.
 */
using System;
namespace Dralevik.CORBA
{
	public class TRANSACTION_ROLLEDBACK : SystemException
	{
		public TRANSACTION_ROLLEDBACK():
			base(null, 0, CompletionStatus.COMPLETED_MAYBE)
		{
			strID = "IDL:omg.org/CORBA/TRANSACTION_ROLLEDBACK:1.0";
		}
		/// <summary>
		/// Passes only the reason, so the minor code and completion status are whatever the
		/// SystemException(string) constructor sets.
		/// </summary>
		public TRANSACTION_ROLLEDBACK(string _reason):
			base(_reason)
		{
			strID = "IDL:omg.org/CORBA/TRANSACTION_ROLLEDBACK:1.0";
		}
		public TRANSACTION_ROLLEDBACK(uint minor, CompletionStatus completed):
			base(minor, completed)
		{
			strID = "IDL:omg.org/CORBA/TRANSACTION_ROLLEDBACK:1.0";
		}
		public TRANSACTION_ROLLEDBACK(string _reason, uint minor, CompletionStatus completed):
			base(_reason, minor, completed)
		{
			strID = "IDL:omg.org/CORBA/TRANSACTION_ROLLEDBACK:1.0";
		}
	} // class TRANSACTION_ROLLEDBACK
} // namespace Dralevik.CORBA
