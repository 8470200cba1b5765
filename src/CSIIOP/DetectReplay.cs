using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP {

/** const */
public struct DetectReplay : IDLEntity
{
	/// <summary>
	/// Bit 0x8; shares no bit with the other option flags.
	/// </summary>
	public const ushort value = 8;	
} // End of DetectReplay
}
