/*
 * Publishes a fixed oid: prefixed mechanism string as constant value.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.CSI {
public struct KRB5MechOID : IDLEntity
{
	public const string value = "oid:1.2.840.113554.1.2.2";
}
}
