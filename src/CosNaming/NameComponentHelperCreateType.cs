using Dralevik.CORBA;
namespace Dralevik.CosNaming
{
	public partial class NameComponentHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(NameComponentHelper))
			{
				// A re-entrant call during construction gets a recursive type code by id, which
				// ends the loop.
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "NameComponent", new StructMember[] {
					new StructMember("id", IstringHelper.type(), null),
					new StructMember("kind", IstringHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}
}
