/*
 * Pairs a host name with a port number held as an unsigned 16-bit value.
 */
namespace Dralevik.CSIIOP {

public struct TransportAddress: Dralevik.CORBA.portable.IDLEntity
{
	public string host_name;
	public ushort port;

	public TransportAddress(string host_name, ushort port)
	{
		this.host_name = host_name;
		this.port = port;
	}
}
}
