/*
 * Exposes the short constant 0 as an IDL entity named value.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.CSI {

/** const */
public struct MTEstablishContext : IDLEntity
{
	public const short value = 0;	
}
}
