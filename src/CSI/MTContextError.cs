using Dralevik.CORBA.portable;

namespace Dralevik.CSI {

/** const */
public struct MTContextError : IDLEntity
{
	/// <summary>
	/// Code 4; must differ from the other MT message type codes.
	/// </summary>
	public const short value = 4;	
} // End of MTContextError
}
