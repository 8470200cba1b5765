/*
 * Pairs a syntax number with raw name bytes; ServiceConfigurationHelper marshals both.
 */
namespace Dralevik.CSIIOP {

public struct ServiceConfiguration: Dralevik.CORBA.portable.IDLEntity
{
	public uint syntax;
	public byte[] name;

	public ServiceConfiguration(uint syntax, byte[] name)
	{
		this.syntax = syntax;
		this.name = name;
	}
}
}
