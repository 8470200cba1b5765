/*
 * Marshals INITIALIZE system exceptions. write sends the id string, the minor code as an unsigned
 * long and the completion status in that order, and read takes them back the same way into a new
 * instance.
 */
using Dralevik.CORBA;
namespace Dralevik.CORBA
{
	public partial class INITIALIZEHelper
	{
		private static string _id = "IDL:omg.org/CORBA/INITIALIZE:1.0";
		private static TypeCode _typeCode = null;
		private static bool _active = false;
		public static string id()
		{
			return _id; 
		}
		public static TypeCode type()
		{
			// The TypeCode comes from create_type once, and later calls return it from the static
			// cache.
			if (_typeCode == null)
				_typeCode = create_type();
			return _typeCode;
		}
		public static void insert(Any a, INITIALIZE s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}
		public static INITIALIZE extract(Any a)
		{
			return read(a.create_input_stream());
		}
		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, INITIALIZE s)
		{
			if (s == null)
			{
				outpStream.write_long(0);
				return;
			}
			outpStream.write_string(id());
			outpStream.write_ulong(s.minor);
			CompletionStatusHelper.write(outpStream, s.completed);
		}
		public static INITIALIZE read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			INITIALIZE val = new INITIALIZE();
			inpStream.read_string();
			val.minor = inpStream.read_ulong();
			val.completed = CompletionStatusHelper.read(inpStream); 
			return val;
		}
		
	}
} // namespace Dralevik.CORBA
