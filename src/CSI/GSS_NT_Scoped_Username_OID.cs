/*
 * Publishes another fixed oid: prefixed string as the constant value.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.CSI {

public struct GSS_NT_Scoped_Username_OID : IDLEntity
{
	public const string value = "oid:2.23.130.1.2.1";
}
}
