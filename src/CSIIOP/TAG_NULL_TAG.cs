using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP {

/** const */
public struct TAG_NULL_TAG : IDLEntity
{
	/// <summary>
	/// 0x22, between TAG_CSI_SEC_MECH_LIST and TAG_SECIOP_SEC_TRANS.
	/// </summary>
	public const uint value = 0x22;	
} // End of TAG_NULL_TAG
}
