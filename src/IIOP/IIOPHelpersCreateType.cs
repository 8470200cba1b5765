using Dralevik.CORBA;
namespace Dralevik.IIOP
{
	public partial class BiDirIIOPServiceContextHelper
	{
		/// <summary>
		/// _active marks construction in progress. If a member type leads back here on the same
		/// thread, the reentrant lock lets it in and a recursive TypeCode for _id is returned
		/// instead of recursing forever.
		/// </summary>
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(BiDirIIOPServiceContextHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "BiDirIIOPServiceContext", new StructMember[] {
					new StructMember("listen_points", ListenPointListHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class ListenPointHelper
	{
		/// <summary>
		/// Same guard as above. A bound of 0 on the string TypeCode means unbounded, and port is an
		/// unsigned short.
		/// </summary>
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(ListenPointHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "ListenPoint", new StructMember[] {
					new StructMember("host", _orb.create_string_tc(0), null),
					new StructMember("port", _orb.get_primitive_tc(TCKind.tk_ushort), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class ProfileBody_1_0Helper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(ProfileBody_1_0Helper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// Member order here must match the order ProfileBody_1_0Helper writes and reads
				// the fields.
				_tc = _orb.create_struct_tc(id(), "ProfileBody_1_0", new StructMember[] {
					new StructMember("iiop_version", VersionHelper.type(), null),
					new StructMember("host", _orb.create_string_tc(0), null),
					new StructMember("port", _orb.get_primitive_tc(TCKind.tk_ushort), null),
					new StructMember("object_key", _orb.create_sequence_tc(0, _orb.get_primitive_tc(TCKind.tk_octet)), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class ProfileBody_1_1Helper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(ProfileBody_1_1Helper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// Same fields as ProfileBody_1_0 plus components, an unbounded sequence of
				// TaggedComponent. The order matches write and read.
				_tc = _orb.create_struct_tc(id(), "ProfileBody_1_1", new StructMember[] {
					new StructMember("iiop_version", VersionHelper.type(), null),
					new StructMember("host", _orb.create_string_tc(0), null),
					new StructMember("port", _orb.get_primitive_tc(TCKind.tk_ushort), null),
					new StructMember("object_key", _orb.create_sequence_tc(0, _orb.get_primitive_tc(TCKind.tk_octet)), null),
					new StructMember("components", _orb.create_sequence_tc(0, Dralevik.IOP.TaggedComponentHelper.type()), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class VersionHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(VersionHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "Version", new StructMember[] {
					new StructMember("major", _orb.get_primitive_tc(TCKind.tk_octet), null),
					new StructMember("minor", _orb.get_primitive_tc(TCKind.tk_octet), null) });
				_active = false;
			}
			return _tc;
		}
	}
}
