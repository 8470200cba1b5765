/*
 * Defines ushort 4, a single-bit value like the neighbouring constants.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP {

/** const */
public struct Confidentiality : IDLEntity
{
	public const ushort value = 4;	
} // End Confidentiality
}
