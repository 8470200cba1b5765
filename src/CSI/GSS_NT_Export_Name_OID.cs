/*
 * Publishes a fixed oid: prefixed string as the constant value.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.CSI {

public struct GSS_NT_Export_Name_OID : IDLEntity
{
	public const string value = "oid:1.3.6.1.5.6.4";
}
}
