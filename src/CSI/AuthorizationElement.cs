/*
 * Pairs a numeric element type with raw element bytes; the constructor assigns both and keeps the
 * caller's array reference.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.CSI {
public struct AuthorizationElement : Dralevik.CORBA.portable.IDLEntity
{
	public uint the_type;
	public byte[] the_element;
	public AuthorizationElement( uint the_type, byte[] the_element )
	{
		this.the_type = the_type;
		this.the_element = the_element;
	}
}
}
