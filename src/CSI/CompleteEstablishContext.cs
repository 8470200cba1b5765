/*
 * Carries a 64-bit client context id, a stateful flag and the final token bytes; the constructor
 * assigns each field and keeps the caller's array reference.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.CSI {
public struct CompleteEstablishContext : Dralevik.CORBA.portable.IDLEntity
{
	public ulong client_context_id;
	public bool context_stateful;
	public byte[] final_context_token;
	public CompleteEstablishContext( ulong client_context_id, bool context_stateful, byte[] final_context_token )
	{
		this.client_context_id = client_context_id;
		this.context_stateful = context_stateful;
		this.final_context_token = final_context_token;
	}
}
}
