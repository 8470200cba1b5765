using Dralevik.CORBA;
namespace Dralevik.CORBA
{
	public partial class StructMemberHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(StructMemberHelper))
			{
				// Monitor locks are reentrant, so a nested call on this thread reaches here;
				// returning a recursive TypeCode by id stops endless recursion.
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "StructMember", new StructMember[] {
					new StructMember("name", IdentifierHelper.type(), null),
					new StructMember("type", TypeCodeHelper.type(), null),
					new StructMember("type_def", IDLTypeHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}
}
