using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP {

/** const */
public struct DetectMisordering : IDLEntity
{
	/// <summary>
	/// Bit 0x10, directly above DetectReplay (0x8).
	/// </summary>
	public const ushort value = 16;	
} // End of DetectMisordering
}
