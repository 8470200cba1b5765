/*
 * Marshals the CompletionStatus enum as a CORBA long that holds its integer value. It builds an
 * enum TypeCode that names three members, and type() caches that TypeCode after its first use.
 */
using Dralevik.CORBA;
namespace Dralevik.CORBA
{
	public class CompletionStatusHelper
	{
		private static string _id = "IDL:omg.org/CORBA/CompletionStatus:1.0";
		private static TypeCode _typeCode = null;
		public static string id()
		{
			return _id; 
		}
		public static TypeCode type()
		{
			if (_typeCode == null)
				_typeCode = create_type();
			return _typeCode;
		}
		public static TypeCode create_type()
		{
			return _ORB.ORB().create_enum_tc(id(), "CompletionStatus", new string[] {"COMPLETED_YES", "COMPLETED_NO", "COMPLETED_MAYBE" });
		}
		public static void insert(Any a, CompletionStatus s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}
		public static CompletionStatus extract(Any a)
		{
			return read(a.create_input_stream());
		}
		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, CompletionStatus s)
		{
			outpStream.write_long((int)s);
		}
		public static CompletionStatus read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			// The long is cast straight back with no range check, so a number outside the declared
			// members yields an undeclared enum value.
			return (CompletionStatus)inpStream.read_long();
		}
	}
} // namespace Dralevik.CORBA
