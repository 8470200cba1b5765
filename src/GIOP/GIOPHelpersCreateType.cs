using Dralevik.CORBA;
namespace Dralevik.GIOP
{
	public partial class CancelRequestHeaderHelper
	{
		/// <summary>
		/// Every create_type in this file follows one pattern: under a lock on the helper type,
		/// _active marks that this TypeCode is being built.
		/// </summary>
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			// The lock serialises builds across threads. C# locks are re-entrant, so a nested call
			// on the same thread passes the lock and reaches the _active check.
			lock(typeof(CancelRequestHeaderHelper))
			{
				// While a build is in progress, a nested request for the same id returns a
				// recursive TypeCode by id instead of recursing without end.
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "CancelRequestHeader", new StructMember[] {
					new StructMember("request_id", _orb.get_primitive_tc(TCKind.tk_ulong), null) });
				// The flag is cleared once the struct TypeCode exists, so later calls build
				// normally.
				_active = false;
			}
			return _tc;
		}
	}

	public partial class FragmentHeader_1_2Helper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(FragmentHeader_1_2Helper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "FragmentHeader_1_2", new StructMember[] {
					new StructMember("request_id", _orb.get_primitive_tc(TCKind.tk_ulong), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class IORAddressingInfoHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(IORAddressingInfoHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// The ior member calls IORHelper.type(), which may build and cache that TypeCode
				// first.
				_tc = _orb.create_struct_tc(id(), "IORAddressingInfo", new StructMember[] {
					new StructMember("selected_profile_index", _orb.get_primitive_tc(TCKind.tk_ulong), null),
					new StructMember("ior", Dralevik.IOP.IORHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class LocateReplyHeader_1_0Helper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(LocateReplyHeader_1_0Helper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// LocateReplyHeader_1_0 and _1_2 have the same member list; only the id and name
				// differ.
				_tc = _orb.create_struct_tc(id(), "LocateReplyHeader_1_0", new StructMember[] {
					new StructMember("request_id", _orb.get_primitive_tc(TCKind.tk_ulong), null),
					new StructMember("locate_status", LocateStatusType_1_2Helper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class LocateReplyHeader_1_2Helper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(LocateReplyHeader_1_2Helper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "LocateReplyHeader_1_2", new StructMember[] {
					new StructMember("request_id", _orb.get_primitive_tc(TCKind.tk_ulong), null),
					new StructMember("locate_status", LocateStatusType_1_2Helper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class LocateRequestHeader_1_0Helper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(LocateRequestHeader_1_0Helper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// A sequence bound of 0 makes object_key an unbounded octet sequence.
				_tc = _orb.create_struct_tc(id(), "LocateRequestHeader_1_0", new StructMember[] {
					new StructMember("request_id", _orb.get_primitive_tc(TCKind.tk_ulong), null),
					new StructMember("object_key", _orb.create_sequence_tc(0, _orb.get_primitive_tc(TCKind.tk_octet)), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class LocateRequestHeader_1_2Helper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(LocateRequestHeader_1_2Helper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "LocateRequestHeader_1_2", new StructMember[] {
					new StructMember("request_id", _orb.get_primitive_tc(TCKind.tk_ulong), null),
					new StructMember("target", TargetAddressHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class ReplyHeader_1_0Helper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(ReplyHeader_1_0Helper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "ReplyHeader_1_0", new StructMember[] {
					new StructMember("service_context", Dralevik.IOP.ServiceContextListHelper.type(), null),
					new StructMember("request_id", _orb.get_primitive_tc(TCKind.tk_ulong), null),
					new StructMember("reply_status", ReplyStatusType_1_2Helper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class ReplyHeader_1_2Helper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(ReplyHeader_1_2Helper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// The member order differs from ReplyHeader_1_0, where service_context comes
				// first. The order is part of each type, so the two lists must not be made to
				// match.
				_tc = _orb.create_struct_tc(id(), "ReplyHeader_1_2", new StructMember[] {
					new StructMember("request_id", _orb.get_primitive_tc(TCKind.tk_ulong), null),
					new StructMember("reply_status", ReplyStatusType_1_2Helper.type(), null),
					new StructMember("service_context", Dralevik.IOP.ServiceContextListHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class RequestHeader_1_2Helper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(RequestHeader_1_2Helper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// Unlike 1.0 and 1.1, this header has an octet response_flags and a TargetAddress
				// target in place of response_expected and object_key, and service_context comes
				// last.
				_tc = _orb.create_struct_tc(id(), "RequestHeader_1_2", new StructMember[] {
					new StructMember("request_id", _orb.get_primitive_tc(TCKind.tk_ulong), null),
					new StructMember("response_flags", _orb.get_primitive_tc(TCKind.tk_octet), null),
					new StructMember("reserved", _orb.create_array_tc(3, _orb.get_primitive_tc(TCKind.tk_octet)), null),
					new StructMember("target", TargetAddressHelper.type(), null),
					new StructMember("operation", _orb.create_string_tc(0), null),
					new StructMember("service_context", Dralevik.IOP.ServiceContextListHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class SystemExceptionReplyBodyHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(SystemExceptionReplyBodyHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// Here completion_status is typed as a plain ulong, not as an enum TypeCode.
				_tc = _orb.create_struct_tc(id(), "SystemExceptionReplyBody", new StructMember[] {
					new StructMember("exception_id", _orb.create_string_tc(0), null),
					new StructMember("minor_code_value", _orb.get_primitive_tc(TCKind.tk_ulong), null),
					new StructMember("completion_status", _orb.get_primitive_tc(TCKind.tk_ulong), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class TargetAddressHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(TargetAddressHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// There are three branches, one per addressing disposition. Each label is a short
				// Any holding the constant for its branch.
				UnionMember[] _members = new UnionMember[3];
				Any _label0 = _orb.create_any();
				_label0.insert_short(KeyAddr.value);
				_members[0] = new UnionMember("object_key", _label0, _orb.create_sequence_tc(0, _orb.get_primitive_tc(TCKind.tk_octet)), null);
				Any _label1 = _orb.create_any();
				_label1.insert_short(ProfileAddr.value);
				_members[1] = new UnionMember("profile", _label1, Dralevik.IOP.TaggedProfileHelper.type(), null);
				Any _label2 = _orb.create_any();
				_label2.insert_short(ReferenceAddr.value);
				_members[2] = new UnionMember("ior", _label2, IORAddressingInfoHelper.type(), null);
				// The discriminator TypeCode comes from AddressingDispositionHelper. The short
				// labels above must be of that type for the union TypeCode to be consistent.
				_tc = _orb.create_union_tc(id(), "TargetAddress", AddressingDispositionHelper.type(), _members);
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
				// Two octet members, major then minor, matching VersionHelper.write and read.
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
				// Member order must match MessageHeader_1_0Helper.write and read, which marshal
				// the fields in this sequence.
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
				// Same as 1.0, except that flags (octet) replaces byte_order (boolean).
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
				// object_key is an unbounded octet sequence and operation is an unbounded string.
				// The member order matches RequestHeader_1_0Helper.write.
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
				// reserved is a fixed array of three octets, matching the three octets that write
				// always emits.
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
