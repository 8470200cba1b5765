/*
 * Marshals TCKind enum values between CORBA streams and Any values; type() builds the enum
 * TypeCode once through create_type from the member names and caches it.
 */
using Dralevik.CORBA;
using System;
namespace Dralevik.CORBA
{
	public class TCKindHelper
	{
		static string _id = "IDL:CORBA/TCKind:1.0";
		static TypeCode _typeCode = null;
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
		public static TypeCode create_type()
		{
			// An enum TypeCode pairs each name with its position, so tk_null is member 0, tk_short
			// member 2 and tk_local_interface the last of the list.
			return _ORB.ORB().create_enum_tc(id(), "TCKind", new string[] { "tk_null", "tk_void", "tk_short", "tk_long", "tk_ushort", "tk_ulong", "tk_float", "tk_double", "tk_boolean", "tk_char", "tk_octet", "tk_any", "tk_TypeCode", "tk_Principal", "tk_objref", "tk_struct", "tk_union", "tk_enum", "tk_string", "tk_sequence", "tk_array", "tk_alias", "tk_except", "tk_longlong", "tk_ulonglong", "tk_longdouble", "tk_wchar", "tk_wstring", "tk_fixed", "tk_value", "tk_value_box", "tk_native", "tk_abstract_interface", "tk_local_interface" });
		}
		public static void insert(Any a, TCKind s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}
		public static TCKind extract(Any a)
		{
			return read(a.create_input_stream());
		}
		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, TCKind s)
		{
			// The value goes out as its integer in a CORBA long.
			outpStream.write_long((int)s);
		}
		public static TCKind read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			// The cast does not check range, so a long beyond the listed members still yields a
			// TCKind value.
			return (TCKind)inpStream.read_long();
		}
	}
}
