using Dralevik.CORBA.portable;

namespace Dralevik.CSI {

/** const */
public struct OMGVMCID : IDLEntity
{
	/// <summary>
	/// Same number as CSIIOP.SCS_GeneralNames; X509AttributeCertChain is this plus one.
	/// </summary>
	public const uint value = 0x4F4D0;	
} // End of struct OMGVMCID
}
