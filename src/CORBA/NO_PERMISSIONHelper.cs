/*
 * Marshals NO_PERMISSION exceptions for portable streams and Any values. It writes the repository
 * id, minor code and completion status in that order, and reads the last two back into a new
 * instance.
 */
using Dralevik.CORBA;
namespace Dralevik.CORBA
{
	public partial class NO_PERMISSIONHelper
	{
		private static string _id = "IDL:omg.org/CORBA/NO_PERMISSION:1.0";
		private static TypeCode _typeCode = null;
		private static bool _active = false;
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
		public static void insert(Any a, NO_PERMISSION s)
		{
			// The Any's TypeCode is set before the value is written into the Any's output stream.
			a.type(type());
			write(a.create_output_stream(), s);
		}
		public static NO_PERMISSION extract(Any a)
		{
			return read(a.create_input_stream());
		}
		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, NO_PERMISSION s)
		{
			if (s == null)
			{
				// Null becomes a single long 0.
				outpStream.write_long(0);
				return;
			}
			outpStream.write_string(id());
			outpStream.write_ulong(s.minor);
			CompletionStatusHelper.write(outpStream, s.completed);
		}
		public static NO_PERMISSION read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			NO_PERMISSION val = new NO_PERMISSION();
			inpStream.read_string();
			val.minor = inpStream.read_ulong();
			val.completed = CompletionStatusHelper.read(inpStream); 
			return val;
		}
		
	}
} // namespace Dralevik.CORBA
