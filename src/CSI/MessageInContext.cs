/*
 * Holds a 64-bit client context id and a flag named discard_context; the constructor just assigns
 * both.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.CSI {
public struct MessageInContext : Dralevik.CORBA.portable.IDLEntity
{
	public ulong client_context_id;
	public bool discard_context;
	public MessageInContext( ulong client_context_id, bool discard_context )
	{
		this.client_context_id = client_context_id;
		this.discard_context = discard_context;
	}
}
}
