using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP {

/** const */
public struct CompositeDelegation : IDLEntity
{
	/// <summary>
	/// Bit 0x200; distinct from every other CSIIOP option flag here.
	/// </summary>
	public const ushort value = 0x0200;	
} // End of CompositeDelegation
}
