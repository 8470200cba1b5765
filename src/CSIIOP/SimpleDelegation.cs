using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP {

/** const */
public struct SimpleDelegation : IDLEntity
{
	/// <summary>
	/// Bit 0x100, between NoDelegation (0x80) and CompositeDelegation (0x200).
	/// </summary>
	public const ushort value = 0x100;	
} // End of SimpleDelegation
}
