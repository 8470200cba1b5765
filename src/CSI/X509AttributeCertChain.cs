using Dralevik.CORBA.portable;

namespace Dralevik.CSI {

/** const */
public struct X509AttributeCertChain : IDLEntity
{
	/// <summary>
	/// One above OMGVMCID; same number as CSIIOP.SCS_GSSExportedName.
	/// </summary>
	public const uint value = 0x4F4D1;	
} // End of struct X509AttributeCertChain
}
