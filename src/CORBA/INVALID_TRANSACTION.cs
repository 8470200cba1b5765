/*
 * Declares the INVALID_TRANSACTION system exception. Every constructor delegates to the matching
 * SystemException constructor and then stores this type's repository id in strID.
 */
using System;
namespace Dralevik.CORBA
{
	public class INVALID_TRANSACTION : SystemException
	{
		/// <summary>
		/// The parameterless form uses a null reason, minor code 0 and COMPLETED_MAYBE.
		/// </summary>
		public INVALID_TRANSACTION():
			base(null, 0, CompletionStatus.COMPLETED_MAYBE)
		{
			strID = "IDL:omg.org/CORBA/INVALID_TRANSACTION:1.0";
		}
		public INVALID_TRANSACTION(string _reason):
			base(_reason)
		{
			strID = "IDL:omg.org/CORBA/INVALID_TRANSACTION:1.0";
		}
		public INVALID_TRANSACTION(uint minor, CompletionStatus completed):
			base(minor, completed)
		{
			strID = "IDL:omg.org/CORBA/INVALID_TRANSACTION:1.0";
		}
		public INVALID_TRANSACTION(string _reason, uint minor, CompletionStatus completed):
			base(_reason, minor, completed)
		{
			strID = "IDL:omg.org/CORBA/INVALID_TRANSACTION:1.0";
		}
	} // class INVALID_TRANSACTION
} // namespace Dralevik.CORBA
