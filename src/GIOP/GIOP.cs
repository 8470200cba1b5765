/*
 * Declares the data carried in GIOP message headers for protocol versions 1.0 through 1.2. Most
 * types are plain value structs whose fields the helpers write and read in declaration order.
 * TargetAddress is a tagged union that records which of three addressing forms it holds. The
 * structs do no validation of their own: sizes such as four magic characters or three reserved
 * bytes are assumed by the helpers that index the arrays. Several 1.0 headers reuse the 1.2 status
 * enums.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.GIOP
{
	/// <summary>
	/// Major and minor are each one octet, 0 through 255, and VersionHelper writes major before
	/// minor.
	/// </summary>
	public struct Version : IDLEntity
	{
		public byte major;
		public byte minor;

		public Version(byte major, byte minor)
		{
			this.major = major;
			this.minor = minor;
		}
	} // struct Version

	public struct MessageHeader_1_0 : IDLEntity
	{
		/// <summary>
		/// The header helper reads and writes exactly four characters here, so the array must hold
		/// at least four.
		/// </summary>
		public char[] magic;
		public Version GIOP_version;
		/// <summary>
		/// In the 1.0 layout this single boolean sits where the 1.1 header has a flags octet.
		/// </summary>
		public bool byte_order;
		public byte message_type;
		public uint message_size;

		public MessageHeader_1_0(char[] magic, Version GIOP_version, bool byte_order, byte message_type, uint message_size)
		{
			this.magic = magic;
			this.GIOP_version = GIOP_version;
			this.byte_order = byte_order;
			this.message_type = message_type;
			this.message_size = message_size;
		}
	} // struct MessageHeader_1_0

	public struct MessageHeader_1_1 : IDLEntity
	{
		public char[] magic;
		public Version GIOP_version;
		/// <summary>
		/// Takes the place that byte_order held in 1.0, widened to a full octet.
		/// </summary>
		public byte flags;
		public byte message_type;
		public uint message_size;

		public MessageHeader_1_1(char[] magic, Version GIOP_version, byte flags, byte message_type, uint message_size)
		{
			this.magic = magic;
			this.GIOP_version = GIOP_version;
			this.flags = flags;
			this.message_type = message_type;
			this.message_size = message_size;
		}
	} // struct MessageHeader_1_1

	public struct RequestHeader_1_0 : IDLEntity
	{
		/// <summary>
		/// Written first by the request helper, ahead of the request id.
		/// </summary>
		public Dralevik.IOP.ServiceContext[] service_context;
		public uint request_id;
		public bool response_expected;
		/// <summary>
		/// A null key and an empty key are written the same way, as a count of 0, and a count of 0
		/// is read back as null.
		/// </summary>
		public byte[] object_key;
		public string operation;
		public byte[] requesting_principal;

		public RequestHeader_1_0(Dralevik.IOP.ServiceContext[] service_context, uint request_id, bool response_expected, byte[] object_key, string operation, byte[] requesting_principal)
		{
			this.service_context = service_context;
			this.request_id = request_id;
			this.response_expected = response_expected;
			this.object_key = object_key;
			this.operation = operation;
			this.requesting_principal = requesting_principal;
		}
	} // struct RequestHeader_1_0

	public struct RequestHeader_1_1 : IDLEntity
	{
		public Dralevik.IOP.ServiceContext[] service_context;
		public uint request_id;
		public bool response_expected;
		/// <summary>
		/// The request helper reads and writes exactly three of these bytes, so the array must hold
		/// at least three.
		/// </summary>
		public byte[] reserved;
		public byte[] object_key;
		public string operation;
		public byte[] requesting_principal;

		public RequestHeader_1_1(Dralevik.IOP.ServiceContext[] service_context, uint request_id, bool response_expected, byte[] reserved, byte[] object_key, string operation, byte[] requesting_principal)
		{
			this.service_context = service_context;
			this.request_id = request_id;
			this.response_expected = response_expected;
			this.reserved = reserved;
			this.object_key = object_key;
			this.operation = operation;
			this.requesting_principal = requesting_principal;
		}
	} // struct RequestHeader_1_1

	public struct IORAddressingInfo : IDLEntity
	{
		public uint selected_profile_index;
		public Dralevik.IOP.IOR ior;

		public IORAddressingInfo(uint selected_profile_index, Dralevik.IOP.IOR ior)
		{
			this.selected_profile_index = selected_profile_index;
			this.ior = ior;
		}
	} // struct IORAddressingInfo

	/// <summary>
	/// Tagged union: _discriminator records which of the three branch fields is current, and
	/// _uninitialized stays true until a setter or _default runs. Setting one branch leaves the
	/// other fields as they were, but each getter returns only the branch that matches the
	/// discriminator.
	/// </summary>
	public class TargetAddress : IDLEntity
	{
		private short _discriminator;
		private byte[] m_object_key;
		private Dralevik.IOP.TaggedProfile m_profile;
		private IORAddressingInfo m_ior;
		private bool _uninitialized = true;

		public TargetAddress(){}

		public short discriminator
		{
			get
			{
				// Reading before any setter or _default has run raises BAD_OPERATION.
				if (_uninitialized) throw new BAD_OPERATION();
				return _discriminator;
			}
		}

		public byte[] object_key
		{
			get
			{
				if (_uninitialized) throw new BAD_OPERATION();
				// Valid only when object_key was the last branch set. For example, after profile
				// is assigned, this getter raises BAD_OPERATION.
				if (_discriminator != KeyAddr.value) throw new BAD_OPERATION();
				return m_object_key;
			}
			set
			{
				// Each setter marks the union initialized and switches the discriminator, so the
				// last assignment decides the active branch.
				_uninitialized = false;
				_discriminator = KeyAddr.value;
				m_object_key = value;
			}
		}

		public Dralevik.IOP.TaggedProfile profile
		{
			get
			{
				if (_uninitialized) throw new BAD_OPERATION();
				if (_discriminator != ProfileAddr.value) throw new BAD_OPERATION();
				return m_profile;
			}
			set
			{
				_uninitialized = false;
				_discriminator = ProfileAddr.value;
				m_profile = value;
			}
		}

		public IORAddressingInfo ior
		{
			get
			{
				if (_uninitialized) throw new BAD_OPERATION();
				if (_discriminator != ReferenceAddr.value) throw new BAD_OPERATION();
				return m_ior;
			}
			set
			{
				_uninitialized = false;
				_discriminator = ReferenceAddr.value;
				m_ior = value;
			}
		}

		/// <summary>
		/// Marks the union initialized with discriminator 3 without storing any branch value. Any
		/// getter whose branch constant differs from 3 then raises BAD_OPERATION.
		/// </summary>
		public void _default()
		{
			_discriminator = 3;
			_uninitialized = false;
		}
	} // class TargetAddress

	/// <summary>
	/// Unlike the 1.0 and 1.1 layouts, request_id comes first, the service contexts come last, and
	/// the target is a TargetAddress union rather than a bare object key.
	/// </summary>
	public struct RequestHeader_1_2 : IDLEntity
	{
		public uint request_id;
		public byte response_flags;
		public byte[] reserved;
		/// <summary>
		/// TargetAddress is a class, so this field can be null, and copies of this struct share the
		/// same union instance.
		/// </summary>
		public TargetAddress target;
		public string operation;
		public Dralevik.IOP.ServiceContext[] service_context;

		public RequestHeader_1_2(uint request_id, byte response_flags, byte[] reserved, TargetAddress target, string operation, Dralevik.IOP.ServiceContext[] service_context)
		{
			this.request_id = request_id;
			this.response_flags = response_flags;
			this.reserved = reserved;
			this.target = target;
			this.operation = operation;
			this.service_context = service_context;
		}
	} // struct RequestHeader_1_2

	public struct ReplyHeader_1_0 : IDLEntity
	{
		public Dralevik.IOP.ServiceContext[] service_context;
		public uint request_id;
		/// <summary>
		/// Typed with the 1.2 status enum even in the 1.0 header.
		/// </summary>
		public ReplyStatusType_1_2 reply_status;

		public ReplyHeader_1_0(Dralevik.IOP.ServiceContext[] service_context, uint request_id, ReplyStatusType_1_2 reply_status)
		{
			this.service_context = service_context;
			this.request_id = request_id;
			this.reply_status = reply_status;
		}
	} // struct ReplyHeader_1_0

	public struct ReplyHeader_1_2 : IDLEntity
	{
		public uint request_id;
		public ReplyStatusType_1_2 reply_status;
		/// <summary>
		/// Service contexts move to the end here, whereas the 1.0 reply puts them first.
		/// </summary>
		public Dralevik.IOP.ServiceContext[] service_context;

		public ReplyHeader_1_2(uint request_id, ReplyStatusType_1_2 reply_status, Dralevik.IOP.ServiceContext[] service_context)
		{
			this.request_id = request_id;
			this.reply_status = reply_status;
			this.service_context = service_context;
		}
	} // struct ReplyHeader_1_2

	public struct SystemExceptionReplyBody : IDLEntity
	{
		public string exception_id;
		public uint minor_code_value;
		/// <summary>
		/// Held as a raw unsigned number rather than an enum, so any value can be stored.
		/// </summary>
		public uint completion_status;

		public SystemExceptionReplyBody(string exception_id, uint minor_code_value, uint completion_status)
		{
			this.exception_id = exception_id;
			this.minor_code_value = minor_code_value;
			this.completion_status = completion_status;
		}
	} // struct SystemExceptionReplyBody

	public struct CancelRequestHeader : IDLEntity
	{
		public uint request_id;

		public CancelRequestHeader(uint request_id)
		{
			this.request_id = request_id;
		}
	} // struct CancelRequestHeader

	public struct LocateRequestHeader_1_0 : IDLEntity
	{
		public uint request_id;
		public byte[] object_key;

		public LocateRequestHeader_1_0(uint request_id, byte[] object_key)
		{
			this.request_id = request_id;
			this.object_key = object_key;
		}
	} // struct LocateRequestHeader_1_0

	public struct LocateRequestHeader_1_2 : IDLEntity
	{
		public uint request_id;
		public TargetAddress target;

		public LocateRequestHeader_1_2(uint request_id, TargetAddress target)
		{
			this.request_id = request_id;
			this.target = target;
		}
	} // struct LocateRequestHeader_1_2

	public struct LocateReplyHeader_1_0 : IDLEntity
	{
		public uint request_id;
		/// <summary>
		/// Uses the 1.2 locate status enum, like the 1.2 header below.
		/// </summary>
		public LocateStatusType_1_2 locate_status;

		public LocateReplyHeader_1_0(uint request_id, LocateStatusType_1_2 locate_status)
		{
			this.request_id = request_id;
			this.locate_status = locate_status;
		}
	} // struct LocateReplyHeader_1_0

	public struct LocateReplyHeader_1_2 : IDLEntity
	{
		public uint request_id;
		public LocateStatusType_1_2 locate_status;

		public LocateReplyHeader_1_2(uint request_id, LocateStatusType_1_2 locate_status)
		{
			this.request_id = request_id;
			this.locate_status = locate_status;
		}
	} // struct LocateReplyHeader_1_2

	public struct FragmentHeader_1_2 : IDLEntity
	{
		public uint request_id;

		public FragmentHeader_1_2(uint request_id)
		{
			this.request_id = request_id;
		}
	} // struct FragmentHeader_1_2
}
