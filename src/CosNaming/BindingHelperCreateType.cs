using Dralevik.CORBA;
namespace Dralevik.CosNaming
{
	public partial class BindingHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(BindingHelper))
			{
				// A re-entrant call during construction gets a recursive type code by id, which
				// ends the loop.
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "Binding", new StructMember[] {
					new StructMember("binding_name", NameHelper.type(), null),
					new StructMember("binding_type", BindingTypeHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}
}
