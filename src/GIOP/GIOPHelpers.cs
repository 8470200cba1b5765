/*
 * Encodes and decodes the GIOP version, the message type enum, the 1.0 to 1.2 message headers and
 * the 1.0 and 1.1 request headers on CORBA streams. Every helper follows one pattern: id returns
 * the repository id, type() builds its TypeCode once and caches it, insert sets that TypeCode on
 * an Any before writing, and extract reads back from the Any's stream. write and read handle
 * fields in one fixed order, so any change to one must be made to the other.
 * MessageHeader_1_2Helper has no encoding of its own: it aliases the 1.1 TypeCode and delegates to
 * MessageHeader_1_1Helper.
 */
using System.Collections.Generic;
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.GIOP
{
	public partial class VersionHelper
	{
		private static string _id = "IDL:omg.org/GIOP/Version:1.0";
		private static TypeCode _typeCode = null;
		private static bool _active = false;

		public VersionHelper(){}
		public static string id()
		{
			return _id;
		}

		/// <summary>
		/// Built once by create_type, then returned from the cache on every later call.
		/// </summary>
		public static TypeCode type()
		{
			if (_typeCode == null)
			{
				_typeCode = create_type();
			}
			return _typeCode;
		}

		public static void insert(Any a, Version s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static Version extract(Any a)
		{
			return read(a.create_input_stream());
		}

		/// <summary>
		/// Two octets, major first; for example, Version(1, 2) goes out as the bytes 1 then 2.
		/// </summary>
		public static void write(OutputStream outpStream, Version s) 
		{
			if ((object)s == null) throw new BAD_PARAM();

			outpStream.write_octet(s.major);
			outpStream.write_octet(s.minor);
		}

		public static Version read(InputStream inpStream) 
		{
			Version s = new Version();

			s.major = inpStream.read_octet();
			s.minor = inpStream.read_octet();
			return s;
		}
	} // class VersionHelper

	public class MsgType_1_1Helper
	{
		private static string _id = "IDL:omg.org/GIOP/MsgType_1_1:1.0";
		private static TypeCode _typeCode = null;

		public MsgType_1_1Helper(){}
		public static string id()
		{
			return _id;
		}

		public static TypeCode type()
		{
			if (_typeCode == null)
			{
				_typeCode = create_type();
			}
			return _typeCode;
		}

		/// <summary>
		/// Member order fixes each enumerator's ordinal in the TypeCode: Request is 0 and Fragment
		/// is 7.
		/// </summary>
		public static TypeCode create_type()
		{
			ORB _orb = _ORB.ORB();
			string id = MsgType_1_1Helper.id();
			string name = "MsgType_1_1";
			string[] members = new string[8];
			members[0] = "Request";
			members[1] = "Reply";
			members[2] = "CancelRequest";
			members[3] = "LocateRequest";
			members[4] = "LocateReply";
			members[5] = "CloseConnection";
			members[6] = "MessageError";
			members[7] = "Fragment";
			return _orb.create_enum_tc(id, name, members);
		}

		public static void insert(Any a, MsgType_1_1 s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static MsgType_1_1 extract(Any a)
		{
			return read(a.create_input_stream());
		}

		/// <summary>
		/// The enum travels as a 32-bit long holding its integer value, not as a single octet.
		/// </summary>
		public static void write(OutputStream outpStream, MsgType_1_1 s) 
		{
			outpStream.write_long((int)s);
		}

		/// <summary>
		/// The long that is read is cast straight to the enum, so a number outside the declared
		/// members still becomes an enum value.
		/// </summary>
		public static MsgType_1_1 read(InputStream inpStream) 
		{
			return (MsgType_1_1)inpStream.read_long();
		}
	} // class MsgType_1_1Helper

	public partial class MessageHeader_1_0Helper
	{
		private static string _id = "IDL:omg.org/GIOP/MessageHeader_1_0:1.0";
		private static TypeCode _typeCode = null;
		private static bool _active = false;

		public MessageHeader_1_0Helper(){}
		public static string id()
		{
			return _id;
		}

		public static TypeCode type()
		{
			if (_typeCode == null)
			{
				_typeCode = create_type();
			}
			return _typeCode;
		}

		public static void insert(Any a, MessageHeader_1_0 s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static MessageHeader_1_0 extract(Any a)
		{
			return read(a.create_input_stream());
		}

		/// <summary>
		/// Writes the first four magic characters and ignores any beyond them. An array shorter
		/// than four throws IndexOutOfRangeException after the earlier characters have been
		/// written. Then come the version, the byte order boolean, the message type octet and the
		/// size as an unsigned long.
		/// </summary>
		public static void write(OutputStream outpStream, MessageHeader_1_0 s) 
		{
			if ((object)s == null) throw new BAD_PARAM();

			for (int i = 0; i < 4; i++)
			{
				outpStream.write_char(s.magic[i]);
			}
			VersionHelper.write(outpStream, s.GIOP_version);
			outpStream.write_boolean(s.byte_order);
			outpStream.write_octet(s.message_type);
			outpStream.write_ulong(s.message_size);
		}

		public static MessageHeader_1_0 read(InputStream inpStream) 
		{
			MessageHeader_1_0 s = new MessageHeader_1_0();

			// Each call allocates a fresh four-element array and fills it from the stream.
			s.magic = new char[4];
			for (int i = 0; i < 4; i++)
			{
				s.magic[i] = inpStream.read_char();
			}
			s.GIOP_version = VersionHelper.read(inpStream);
			s.byte_order = inpStream.read_boolean();
			s.message_type = inpStream.read_octet();
			s.message_size = inpStream.read_ulong();
			return s;
		}
	} // class MessageHeader_1_0Helper

	public partial class MessageHeader_1_1Helper
	{
		private static string _id = "IDL:omg.org/GIOP/MessageHeader_1_1:1.0";
		private static TypeCode _typeCode = null;
		private static bool _active = false;

		public MessageHeader_1_1Helper(){}
		public static string id()
		{
			return _id;
		}

		public static TypeCode type()
		{
			if (_typeCode == null)
			{
				_typeCode = create_type();
			}
			return _typeCode;
		}

		public static void insert(Any a, MessageHeader_1_1 s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static MessageHeader_1_1 extract(Any a)
		{
			return read(a.create_input_stream());
		}

		/// <summary>
		/// Same layout as 1.0, except that the byte order boolean is replaced by a flags octet.
		/// </summary>
		public static void write(OutputStream outpStream, MessageHeader_1_1 s) 
		{
			if ((object)s == null) throw new BAD_PARAM();

			for (int i = 0; i < 4; i++)
			{
				outpStream.write_char(s.magic[i]);
			}
			VersionHelper.write(outpStream, s.GIOP_version);
			outpStream.write_octet(s.flags);
			outpStream.write_octet(s.message_type);
			outpStream.write_ulong(s.message_size);
		}

		public static MessageHeader_1_1 read(InputStream inpStream) 
		{
			MessageHeader_1_1 s = new MessageHeader_1_1();

			s.magic = new char[4];
			for (int i = 0; i < 4; i++)
			{
				s.magic[i] = inpStream.read_char();
			}
			s.GIOP_version = VersionHelper.read(inpStream);
			s.flags = inpStream.read_octet();
			s.message_type = inpStream.read_octet();
			s.message_size = inpStream.read_ulong();
			return s;
		}
	} // class MessageHeader_1_1Helper

	public class MessageHeader_1_2Helper
	{
		private static string _id = "IDL:omg.org/GIOP/MessageHeader_1_2:1.0";
		private static TypeCode _typeCode = null;

		public MessageHeader_1_2Helper(){}
		public static string id()
		{
			return _id;
		}

		public static TypeCode type()
		{
			if (_typeCode == null)
			{
				_typeCode = create_type();
			}
			return _typeCode;
		}

		/// <summary>
		/// Puts the 1.1 struct TypeCode under a 1.2 alias, so both versions share one layout.
		/// </summary>
		public static TypeCode create_type()
		{
			TypeCode _int_typeCode = MessageHeader_1_1Helper.create_type();
			return _ORB.ORB().create_alias_tc(id(), "MessageHeader_1_2", _int_typeCode);
		}

		public static void insert(Any a, MessageHeader_1_1 s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static MessageHeader_1_1 extract(Any a)
		{
			return read(a.create_input_stream());
		}

		/// <summary>
		/// Delegates to the 1.1 helper, which also handles the null check.
		/// </summary>
		public static void write(OutputStream outpStream, MessageHeader_1_1 s) 
		{
			MessageHeader_1_1Helper.write(outpStream, s);
		}

		public static MessageHeader_1_1 read(InputStream inpStream) 
		{
			return MessageHeader_1_1Helper.read(inpStream);
		}
	} // class MessageHeader_1_2Helper

	public partial class RequestHeader_1_0Helper
	{
		private static string _id = "IDL:omg.org/GIOP/RequestHeader_1_0:1.0";
		private static TypeCode _typeCode = null;
		private static bool _active = false;

		public RequestHeader_1_0Helper(){}
		public static string id()
		{
			return _id;
		}

		public static TypeCode type()
		{
			if (_typeCode == null)
			{
				_typeCode = create_type();
			}
			return _typeCode;
		}

		public static void insert(Any a, RequestHeader_1_0 s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static RequestHeader_1_0 extract(Any a)
		{
			return read(a.create_input_stream());
		}

		/// <summary>
		/// The order is service contexts, request id, response flag, counted object key, operation
		/// string, then principal. The key goes out as a long count followed by one octet per byte,
		/// and null is written as a count of 0. For example, a three-byte key produces 3 and then
		/// three octets.
		/// </summary>
		public static void write(OutputStream outpStream, RequestHeader_1_0 s) 
		{
			if ((object)s == null) throw new BAD_PARAM();

			Dralevik.IOP.ServiceContextListHelper.write(outpStream, s.service_context);
			outpStream.write_ulong(s.request_id);
			outpStream.write_boolean(s.response_expected);
			if(s.object_key == null)
			{
				outpStream.write_long(0);
			}
			else
			{
				outpStream.write_long(s.object_key.Length);
				for (int i = 0; i < s.object_key.Length; i++)
				{
					outpStream.write_octet(s.object_key[i]);
				}
			}
			outpStream.write_string(s.operation);
			PrincipalHelper.write(outpStream, s.requesting_principal);
		}

		/// <summary>
		/// Mirrors write field by field; the key count must be read before its octets.
		/// </summary>
		public static RequestHeader_1_0 read(InputStream inpStream) 
		{
			RequestHeader_1_0 s = new RequestHeader_1_0();

			s.service_context = Dralevik.IOP.ServiceContextListHelper.read(inpStream);
			s.request_id = inpStream.read_ulong();
			s.response_expected = inpStream.read_boolean();
			int len;
			len = inpStream.read_long();
			// A negative count raises BAD_PARAM before any key bytes are consumed.
			if (len < 0) throw new BAD_PARAM();

			// A count of 0 yields a null key rather than an empty array, matching how write
			// encodes null.
			if(len == 0)
			{
				s.object_key = null;
			}
			else
			{
				List<byte> _key = new List<byte>();
				for (int i = 0; i < len; i++)
				{
					_key.Add(inpStream.read_octet());
				}
				s.object_key = _key.ToArray();
			}
			s.operation = inpStream.read_string();
			s.requesting_principal = PrincipalHelper.read(inpStream);
			return s;
		}
	} // class RequestHeader_1_0Helper

	public partial class RequestHeader_1_1Helper
	{
		private static string _id = "IDL:omg.org/GIOP/RequestHeader_1_1:1.0";
		private static TypeCode _typeCode = null;
		private static bool _active = false;

		public RequestHeader_1_1Helper(){}
		public static string id()
		{
			return _id;
		}

		public static TypeCode type()
		{
			if (_typeCode == null)
			{
				_typeCode = create_type();
			}
			return _typeCode;
		}

		public static void insert(Any a, RequestHeader_1_1 s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static RequestHeader_1_1 extract(Any a)
		{
			return read(a.create_input_stream());
		}

		/// <summary>
		/// Same as 1.0, with three reserved octets between the response flag and the object key.
		/// Only the first three reserved bytes are written, and a shorter array throws partway
		/// through.
		/// </summary>
		public static void write(OutputStream outpStream, RequestHeader_1_1 s) 
		{
			if ((object)s == null) throw new BAD_PARAM();

			Dralevik.IOP.ServiceContextListHelper.write(outpStream, s.service_context);
			outpStream.write_ulong(s.request_id);
			outpStream.write_boolean(s.response_expected);
			for (int i = 0; i < 3; i++)
			{
				outpStream.write_octet(s.reserved[i]);
			}
			if(s.object_key == null)
			{
				outpStream.write_long(0);
			}
			else
			{
				outpStream.write_long(s.object_key.Length);
				for (int j = 0; j < s.object_key.Length; j++)
				{
					outpStream.write_octet(s.object_key[j]);
				}
			}
			outpStream.write_string(s.operation);
			PrincipalHelper.write(outpStream, s.requesting_principal);
		}

		public static RequestHeader_1_1 read(InputStream inpStream) 
		{
			RequestHeader_1_1 s = new RequestHeader_1_1();

			s.service_context = Dralevik.IOP.ServiceContextListHelper.read(inpStream);
			s.request_id = inpStream.read_ulong();
			s.response_expected = inpStream.read_boolean();
			// Reserved is always read as exactly three octets into a new array.
			s.reserved = new byte[3];
			int i;
			for (i = 0; i < 3; i++)
			{
				s.reserved[i] = inpStream.read_octet();
			}
			int len;
			len = inpStream.read_long();
			if (len < 0) throw new BAD_PARAM();

			// The same zero-count rule as 1.0 applies: an empty key comes back as null.
			if(len == 0)
			{
				s.object_key = null;
			}
			else
			{
				List<byte> _key = new List<byte>();
				for (i = 0; i < len; i++)
				{
					_key.Add(inpStream.read_octet());
				}
				s.object_key = _key.ToArray();
			}
			s.operation = inpStream.read_string();
			s.requesting_principal = PrincipalHelper.read(inpStream);
			return s;
		}
	} // class RequestHeader_1_1Helper
}
