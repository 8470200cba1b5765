/*
 * Pairs a stateful flag with an array of CompoundSecMech entries; the constructor stores both as
 * given.
 */
namespace Dralevik.CSIIOP {

public struct CompoundSecMechList: Dralevik.CORBA.portable.IDLEntity
{
	public bool stateful;
	public CompoundSecMech[] mechanism_list;

	public CompoundSecMechList(bool stateful, CompoundSecMech[] mechanism_list)
	{
		this.stateful = stateful;
		this.mechanism_list = mechanism_list;
	}
}
}
