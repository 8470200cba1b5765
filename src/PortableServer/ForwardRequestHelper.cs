/*
 * Marshals ForwardRequest as its repository id string followed by its forward_reference. read
 * discards the id and returns a new exception holding the reference, and insert and extract do the
 * same through an Any.
 */
using Dralevik.CORBA.portable;
using _ORB = Dralevik.CORBA.ORB;

namespace Dralevik.PortableServer
{
	public partial class ForwardRequestHelper
	{
		private static bool _active = false;
		
		private static string  _id = "IDL:PortableServer/ForwardRequest:1.0";
		
		public static string id()
		{
			return _id;
		}
		
		private static Dralevik.CORBA.TypeCode _typeCode = null;
		public static Dralevik.CORBA.TypeCode type()
		{
			if (_typeCode == null)
			{
				_typeCode = create_type();
			}
			return _typeCode;
		}
		
		public static void insert(Dralevik.CORBA.Any a, ForwardRequest s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static ForwardRequest extract(Dralevik.CORBA.Any a)
		{
			return read(a.create_input_stream());
		}
		
		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, ForwardRequest s)
		{
			// s must be non-null, since its field is read without a check.
			outpStream.write_string(id());
			outpStream.write_Object(s.forward_reference);
		}

		public static ForwardRequest read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			// Skips the id so the stream sits at the reference.
			inpStream.read_string();
			ForwardRequest __ex = new ForwardRequest();
			__ex.forward_reference = inpStream.read_Object();
			return __ex;
		}

	}
}
