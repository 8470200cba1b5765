using Dralevik.CORBA.portable;

namespace Dralevik.CSI {

/** const */
public struct ITTAnonymous : IDLEntity
{
	/// <summary>
	/// Bit 0x1; each non-zero ITT value here is a different single bit.
	/// </summary>
	public const uint value = 1;	
} // End of ITTAnonymous
}
