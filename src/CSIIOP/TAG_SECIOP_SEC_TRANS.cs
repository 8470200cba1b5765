using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP {

/** const */
public struct TAG_SECIOP_SEC_TRANS : IDLEntity
{
	/// <summary>
	/// 0x23; a uint const compiled into every caller.
	/// </summary>
	public const uint value = 0x23;	
} // End of TAG_SECIOP_SEC_TRANS
}
