using Dralevik.CORBA.portable;

namespace Dralevik.CSI {

/** const */
public struct ITTPrincipalName : IDLEntity
{
	/// <summary>
	/// Bit 0x2; shares no bit with the other ITT values.
	/// </summary>
	public const uint value = 2;	
} // End of Struct ITTPrincipalName
}
