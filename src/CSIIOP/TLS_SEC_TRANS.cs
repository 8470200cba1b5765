/*
 * Holds the TLS transport settings: supported and required AssociationOptions plus the
 * TransportAddress list. The constructor stores each argument as given.
 */
namespace Dralevik.CSIIOP {

public struct TLS_SEC_TRANS: Dralevik.CORBA.portable.IDLEntity
{
	public ushort target_supports;
	public ushort target_requires;
	public Dralevik.CSIIOP.TransportAddress[] addresses;

	public TLS_SEC_TRANS(ushort target_supports, ushort target_requires, Dralevik.CSIIOP.TransportAddress[] addresses)
	{
		this.target_supports = target_supports;
		this.target_requires = target_requires;
		this.addresses = addresses;
	}
}
}
