/*
 * Holds the SAS context settings that SAS_ContextSecHelper marshals: two AssociationOptions
 * values, privilege authority configurations, naming mechanism OIDs as an array of byte arrays,
 * and identity token types as one IdentityTokenType value.
 */
namespace Dralevik.CSIIOP {

public struct SAS_ContextSec: Dralevik.CORBA.portable.IDLEntity
{
	public ushort target_supports;
	public ushort target_requires;
	public ServiceConfiguration[] privilege_authorities;
	public byte[][] supported_naming_mechanisms;
	public uint supported_identity_types;

	public SAS_ContextSec(ushort target_supports, ushort target_requires, ServiceConfiguration[] privilege_authorities, byte[][] supported_naming_mechanisms, uint supported_identity_types)
	{
		this.target_supports = target_supports;
		this.target_requires = target_requires;
		this.privilege_authorities = privilege_authorities;
		this.supported_naming_mechanisms = supported_naming_mechanisms;
		this.supported_identity_types = supported_identity_types;
	}
}
}
