/*
 * Groups one security mechanism: the AssociationOptions it requires, a tagged transport component,
 * and the AS and SAS context settings, each held as its own struct. The constructor copies each
 * argument into the matching field.
 */
namespace Dralevik.CSIIOP {

public struct CompoundSecMech: Dralevik.CORBA.portable.IDLEntity
{
	public ushort target_requires;
	public Dralevik.IOP.TaggedComponent transport_mech;
	public Dralevik.CSIIOP.AS_ContextSec as_context_mech;
	public Dralevik.CSIIOP.SAS_ContextSec sas_context_mech;

	public CompoundSecMech(ushort target_requires, Dralevik.IOP.TaggedComponent transport_mech, Dralevik.CSIIOP.AS_ContextSec as_context_mech, Dralevik.CSIIOP.SAS_ContextSec sas_context_mech)
	{
		this.target_requires = target_requires;
		this.transport_mech = transport_mech;
		this.as_context_mech = as_context_mech;
		this.sas_context_mech = sas_context_mech;
	}
}
}
