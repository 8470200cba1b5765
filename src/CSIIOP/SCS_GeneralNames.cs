using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP {

/** const */
public struct SCS_GeneralNames : IDLEntity
{
	/// <summary>
	/// Same number as CSI.OMGVMCID; changing only one breaks that match.
	/// </summary>
	public const uint value = 0x4F4D0;	
} // End of SCS_GeneralNames
}
