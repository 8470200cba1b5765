using Dralevik.CORBA;
using Dralevik.CORBA.portable;


namespace Dralevik.CSI {
/** const */
public struct ITTAbsent : IDLEntity
{
	/// <summary>
	/// Zero, while the other ITT values are single bits 1, 2, 4 and 8.
	/// </summary>
	public const uint value = 0;	
} // End of ITTAbsent
}
