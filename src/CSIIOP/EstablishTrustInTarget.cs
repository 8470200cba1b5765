/*
 * Defines ushort 32, a single-bit value like the neighbouring constants.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP {

/** const */
public struct EstablishTrustInTarget : IDLEntity
{
	public const ushort value = 32;	
} // End EstablishTrustInTarget
}
