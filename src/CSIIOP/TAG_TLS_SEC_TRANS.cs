using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP {

/** const */
public struct TAG_TLS_SEC_TRANS : IDLEntity
{
	/// <summary>
	/// 0x24, the highest of the consecutive tag values here.
	/// </summary>
	public const uint value = 0x24;	
} // End of TAG_TLS_SEC_TRANS
}
