using Dralevik.CORBA;
namespace Dralevik.GIOP
{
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

	public partial class MessageHeader_1_0Helper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(MessageHeader_1_0Helper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "MessageHeader_1_0", new StructMember[] {
					new StructMember("magic", _orb.create_array_tc(4, _orb.get_primitive_tc(TCKind.tk_char)), null),
					new StructMember("GIOP_version", VersionHelper.type(), null),
					new StructMember("byte_order", _orb.get_primitive_tc(TCKind.tk_boolean), null),
					new StructMember("message_type", _orb.get_primitive_tc(TCKind.tk_octet), null),
					new StructMember("message_size", _orb.get_primitive_tc(TCKind.tk_ulong), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class MessageHeader_1_1Helper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(MessageHeader_1_1Helper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "MessageHeader_1_1", new StructMember[] {
					new StructMember("magic", _orb.create_array_tc(4, _orb.get_primitive_tc(TCKind.tk_char)), null),
					new StructMember("GIOP_version", VersionHelper.type(), null),
					new StructMember("flags", _orb.get_primitive_tc(TCKind.tk_octet), null),
					new StructMember("message_type", _orb.get_primitive_tc(TCKind.tk_octet), null),
					new StructMember("message_size", _orb.get_primitive_tc(TCKind.tk_ulong), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class RequestHeader_1_0Helper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(RequestHeader_1_0Helper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "RequestHeader_1_0", new StructMember[] {
					new StructMember("service_context", Dralevik.IOP.ServiceContextListHelper.type(), null),
					new StructMember("request_id", _orb.get_primitive_tc(TCKind.tk_ulong), null),
					new StructMember("response_expected", _orb.get_primitive_tc(TCKind.tk_boolean), null),
					new StructMember("object_key", _orb.create_sequence_tc(0, _orb.get_primitive_tc(TCKind.tk_octet)), null),
					new StructMember("operation", _orb.create_string_tc(0), null),
					new StructMember("requesting_principal", PrincipalHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class RequestHeader_1_1Helper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(RequestHeader_1_1Helper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "RequestHeader_1_1", new StructMember[] {
					new StructMember("service_context", Dralevik.IOP.ServiceContextListHelper.type(), null),
					new StructMember("request_id", _orb.get_primitive_tc(TCKind.tk_ulong), null),
					new StructMember("response_expected", _orb.get_primitive_tc(TCKind.tk_boolean), null),
					new StructMember("reserved", _orb.create_array_tc(3, _orb.get_primitive_tc(TCKind.tk_octet)), null),
					new StructMember("object_key", _orb.create_sequence_tc(0, _orb.get_primitive_tc(TCKind.tk_octet)), null),
					new StructMember("operation", _orb.create_string_tc(0), null),
					new StructMember("requesting_principal", PrincipalHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}
}
