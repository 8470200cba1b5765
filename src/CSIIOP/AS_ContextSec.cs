/*
 * Holds the AS context security fields as a struct: two AssociationOptions values, plus a
 * mechanism OID and a target name, both as raw bytes. AS_ContextSecHelper marshals them in
 * declaration order.
 */
namespace Dralevik.CSIIOP {

public struct AS_ContextSec: Dralevik.CORBA.portable.IDLEntity
{
	public ushort target_supports;
	public ushort target_requires;
	public byte[] client_authentication_mech;
	public byte[] target_name;

	public AS_ContextSec(ushort target_supports, ushort target_requires, byte[] client_authentication_mech, byte[] target_name)
	{
		this.target_supports = target_supports;
		this.target_requires = target_requires;
		this.client_authentication_mech = client_authentication_mech;
		this.target_name = target_name;
	}
}
}
