using Dralevik.CORBA.portable;

namespace Dralevik.CSI {

/** const */
public struct ITTX509CertChain : IDLEntity
{
	/// <summary>
	/// Bit 0x4, between ITTPrincipalName (2) and ITTDistinguishedName (8).
	/// </summary>
	public const uint value = 4;	
} // End of const ITTX509CertChain
}
