using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP {

/** const */
public struct Integrity : IDLEntity
{
	/// <summary>
	/// Bit 0x2, directly above NoProtection (0x1).
	/// </summary>
	public const ushort value = 2;	
} // End of Integrity
}
