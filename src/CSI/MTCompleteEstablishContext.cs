/*
 * Exposes the short constant 1 as an IDL entity named value.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.CSI {

/** const */
public struct MTCompleteEstablishContext : IDLEntity
{
	public const short value = 1;	
}
}
