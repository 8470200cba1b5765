/*
 * Defines the CODESET_INCOMPATIBLE system exception. Each of its four constructors passes its
 * arguments to SystemException and then sets strID to this type's repository id.
 */
using System;
namespace Dralevik.CORBA
{
	public class CODESET_INCOMPATIBLE : SystemException
	{
		/// <summary>
		/// With no arguments the reason is null, the minor code is 0 and the completion status is
		/// COMPLETED_MAYBE.
		/// </summary>
		public CODESET_INCOMPATIBLE():
			base(null, 0, CompletionStatus.COMPLETED_MAYBE)
		{
			strID = "IDL:omg.org/CORBA/CODESET_INCOMPATIBLE:1.0";
		}
		public CODESET_INCOMPATIBLE(string _reason):
			base(_reason)
		{
			strID = "IDL:omg.org/CORBA/CODESET_INCOMPATIBLE:1.0";
		}
		public CODESET_INCOMPATIBLE(uint minor, CompletionStatus completed):
			base(minor, completed)
		{
			strID = "IDL:omg.org/CORBA/CODESET_INCOMPATIBLE:1.0";
		}
		public CODESET_INCOMPATIBLE(string _reason, uint minor, CompletionStatus completed):
			base(_reason, minor, completed)
		{
			strID = "IDL:omg.org/CORBA/CODESET_INCOMPATIBLE:1.0";
		}
	} // class CODESET_INCOMPATIBLE
} // namespace Dralevik.CORBA
