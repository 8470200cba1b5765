using Dralevik.CORBA.portable;

namespace Dralevik.CSI {

/** const */
public struct ITTDistinguishedName : IDLEntity
{
	/// <summary>
	/// Bit 0x8, the highest of the ITT values here.
	/// </summary>
	public const uint value = 8;	
} // End of Struct ITTDistinguishedName
}
