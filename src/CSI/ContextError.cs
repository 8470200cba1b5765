/*
 * Groups a 64-bit client context id, signed major and minor status codes and error token bytes;
 * the constructor assigns all four and stores the array reference as given.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.CSI {
public struct ContextError : Dralevik.CORBA.portable.IDLEntity
{
	public ulong client_context_id;
	public int major_status;
	public int minor_status;
	public byte[] error_token;
	public ContextError( ulong client_context_id, int major_status, int minor_status, byte[] error_token )
	{
		this.client_context_id = client_context_id;
		this.major_status = major_status;
		this.minor_status = minor_status;
		this.error_token = error_token;
	}
}
}
