/*
 * Exposes the short constant 5 as an IDL entity named value.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.CSI {

/** const */
public struct MTMessageInContext : IDLEntity
{
	public const short value = 5;	
}
}
