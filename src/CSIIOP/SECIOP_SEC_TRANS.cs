/*
 * Holds the transport fields for a SECIOP mechanism: supported and required AssociationOptions,
 * the mechanism OID and target name as raw bytes, and the TransportAddress list. The constructor
 * assigns each argument unchanged.
 */
namespace Dralevik.CSIIOP {

public struct SECIOP_SEC_TRANS: Dralevik.CORBA.portable.IDLEntity
{
	public ushort target_supports;
	public ushort target_requires;
	public byte[] mech_oid;
	public byte[] target_name;
	public Dralevik.CSIIOP.TransportAddress[] addresses;

	public SECIOP_SEC_TRANS(ushort target_supports, ushort target_requires, byte[] mech_oid, byte[] target_name, Dralevik.CSIIOP.TransportAddress[] addresses)
	{
		this.target_supports = target_supports;
		this.target_requires = target_requires;
		this.mech_oid = mech_oid;
		this.target_name = target_name;
		this.addresses = addresses;
	}
}
}
