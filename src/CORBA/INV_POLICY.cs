/*
 * Defines the INV_POLICY system exception. Its four constructors forward their arguments to
 * SystemException and then set strID to the INV_POLICY repository id.
 */
using System;
namespace Dralevik.CORBA
{
	public class INV_POLICY : SystemException
	{
		/// <summary>
		/// The defaults are a null reason, minor code 0 and COMPLETED_MAYBE, which is used when
		/// nothing is known about completion.
		/// </summary>
		public INV_POLICY():
			base(null, 0, CompletionStatus.COMPLETED_MAYBE)
		{
			strID = "IDL:omg.org/CORBA/INV_POLICY:1.0";
		}
		public INV_POLICY(string _reason):
			base(_reason)
		{
			strID = "IDL:omg.org/CORBA/INV_POLICY:1.0";
		}
		public INV_POLICY(uint minor, CompletionStatus completed):
			base(minor, completed)
		{
			strID = "IDL:omg.org/CORBA/INV_POLICY:1.0";
		}
		public INV_POLICY(string _reason, uint minor, CompletionStatus completed):
			base(_reason, minor, completed)
		{
			strID = "IDL:omg.org/CORBA/INV_POLICY:1.0";
		}
	} // class INV_POLICY
} // namespace Dralevik.CORBA
