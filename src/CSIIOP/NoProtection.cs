using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP {

/** const */
public struct NoProtection : IDLEntity
{
	/// <summary>
	/// Bit 0x1, the lowest option flag; it is a set bit, not zero.
	/// </summary>
	public const ushort value = 1;	
} // End of NoProtection
}
