using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP {

/** const */
public struct DelegationByClient : IDLEntity
{
	/// <summary>
	/// Bit 0x800, the highest of the CSIIOP option flags here.
	/// </summary>
	public const ushort value = 0x800;	
} // End of DelegationByClient
}
