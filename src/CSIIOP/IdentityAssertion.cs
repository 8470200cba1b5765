using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP {

/** const */
public struct IdentityAssertion : IDLEntity
{
	/// <summary>
	/// Bit 0x400, between CompositeDelegation (0x200) and DelegationByClient (0x800).
	/// </summary>
	public const ushort value = 0x400;	
} // End of IdentityAssertion
}
