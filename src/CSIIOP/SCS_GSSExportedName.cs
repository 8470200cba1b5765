using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP {

/** const */
public struct SCS_GSSExportedName : IDLEntity
{
	/// <summary>
	/// Same number as CSI.X509AttributeCertChain; one above SCS_GeneralNames.
	/// </summary>
	public const uint value = 0x4F4D1;	
} // End of SCS_GSSExportedName
}
