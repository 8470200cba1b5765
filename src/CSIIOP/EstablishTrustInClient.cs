using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP {

/** const */
public struct EstablishTrustInClient : IDLEntity
{
	/// <summary>
	/// Bit 0x40, directly above EstablishTrustInTarget (0x20).
	/// </summary>
	public const ushort value = 64;	
} // End of EstablishTrustInClient
}
