/*
 * Bundles a 64-bit client context id, an AuthorizationElement array, an IdentityToken union and
 * client authentication bytes. The constructor assigns each field, so the arrays and the
 * IdentityToken object stay shared with the caller.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.CSI {
public struct EstablishContext : Dralevik.CORBA.portable.IDLEntity
{
	public ulong client_context_id;
	public AuthorizationElement[] authorization_token;
	public IdentityToken identity_token;
	public byte[] client_authentication_token;
	public EstablishContext( ulong client_context_id, AuthorizationElement[] authorization_token, IdentityToken identity_token, byte[] client_authentication_token )
	{
		this.client_context_id = client_context_id;
		this.authorization_token = authorization_token;
		this.identity_token = identity_token;
		this.client_authentication_token = client_authentication_token;
	}
}
}
