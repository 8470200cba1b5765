using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP {

/** const */
public struct TAG_CSI_SEC_MECH_LIST : IDLEntity
{
	/// <summary>
	/// Tags here run consecutively from 0x21 to 0x24; keep them distinct.
	/// </summary>
	public const uint value = 0x21;	
} // End of TAG_CSI_SEC_MECH_LIST
}
