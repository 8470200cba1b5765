using Dralevik.CORBA;
namespace Dralevik.CORBA
{
	public partial class PolicyErrorHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(PolicyErrorHelper))
			{
				// Re-entry on the same thread during construction gets a recursive reference
				// instead of looping.
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// This is an exception type code with a single member, the reason code.
				_tc = _orb.create_exception_tc(id(), "PolicyError", new StructMember[] {
					new StructMember("reason", PolicyErrorCodeHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class UnionMemberHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(UnionMemberHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// The label member is an Any, so union labels of any discriminator type fit.
				_tc = _orb.create_struct_tc(id(), "UnionMember", new StructMember[] {
					new StructMember("name", IdentifierHelper.type(), null),
					new StructMember("label", _orb.get_primitive_tc(TCKind.tk_any), null),
					new StructMember("type", TypeCodeHelper.type(), null),
					new StructMember("type_def", IDLTypeHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class ValueMemberHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(ValueMemberHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// The member order here fixes the field order in the type code, from name through
				// access.
				_tc = _orb.create_struct_tc(id(), "ValueMember", new StructMember[] {
					new StructMember("name", IdentifierHelper.type(), null),
					new StructMember("id", RepositoryIdHelper.type(), null),
					new StructMember("defined_in", RepositoryIdHelper.type(), null),
					new StructMember("version", VersionSpecHelper.type(), null),
					new StructMember("type", TypeCodeHelper.type(), null),
					new StructMember("type_def", IDLTypeHelper.type(), null),
					new StructMember("access", VisibilityHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}
}
