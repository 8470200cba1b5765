using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP {

/** const */
public struct NoDelegation : IDLEntity
{
	/// <summary>
	/// Bit 0x80, below SimpleDelegation (0x100) and CompositeDelegation (0x200).
	/// </summary>
	public const ushort value = 0x80;	
} // End of NoDelegation
}
