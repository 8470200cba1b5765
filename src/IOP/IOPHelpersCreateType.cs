using Dralevik.CORBA;
namespace Dralevik.IOP
{
	public partial class IORHelper
	{
		/// <summary>
		/// _active plus the reentrant lock on the helper type lets a nested request for this same
		/// TypeCode get a recursive reference to _id, instead of rebuilding without end.
		/// </summary>
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(IORHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// type_id is an unbounded string, and profiles is an unbounded sequence of
				// TaggedProfile, matching what IORHelper writes.
				_tc = _orb.create_struct_tc(id(), "IOR", new StructMember[] {
					new StructMember("type_id", _orb.create_string_tc(0), null),
					new StructMember("profiles", _orb.create_sequence_tc(0, TaggedProfileHelper.type()), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class ServiceContextHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(ServiceContextHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// context_data and the other octet fields in this file are unbounded octet
				// sequences, written as a count followed by raw bytes.
				_tc = _orb.create_struct_tc(id(), "ServiceContext", new StructMember[] {
					new StructMember("context_id", ServiceIdHelper.type(), null),
					new StructMember("context_data", _orb.create_sequence_tc(0, _orb.get_primitive_tc(TCKind.tk_octet)), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class TaggedComponentHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(TaggedComponentHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "TaggedComponent", new StructMember[] {
					new StructMember("tag", ComponentIdHelper.type(), null),
					new StructMember("component_data", _orb.create_sequence_tc(0, _orb.get_primitive_tc(TCKind.tk_octet)), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class TaggedProfileHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(TaggedProfileHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "TaggedProfile", new StructMember[] {
					new StructMember("tag", ProfileIdHelper.type(), null),
					new StructMember("profile_data", _orb.create_sequence_tc(0, _orb.get_primitive_tc(TCKind.tk_octet)), null) });
				_active = false;
			}
			return _tc;
		}
	}
}
