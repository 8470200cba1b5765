/*
 * Marshals an unsigned 32-bit value under its own repository id with no conversion: write and read
 * hand it straight to the stream's ulong calls. insert and extract route an Any through them, and
 * insert sets the Any's type first. type() creates an alias TypeCode over the primitive ulong on
 * its first call and reuses it after that.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.CSI
{

	public class  AuthorizationElementTypeHelper
	{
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
			TypeCode _tc0 = _ORB.ORB().get_primitive_tc(Dralevik.CORBA.TCKind.tk_ulong);
			_tc0 = _ORB.ORB().create_alias_tc(Dralevik.CSI.AuthorizationElementTypeHelper.id(), "AuthorizationElementType", _tc0);
			return _tc0;
		}

		public static void insert(Any a, uint s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static uint extract(Any a)
		{
			return read(a.create_input_stream());
		}

		public static void write(OutputStream outpStream, uint s)
		{
			outpStream.write_ulong(s);
		}

		public static uint read(InputStream inpStream)
		{
			return inpStream.read_ulong();
		}
		private static string _id = "IDL:omg.org/CSI/AuthorizationElementType:1.0";

		private static TypeCode _typeCode = null;
		public AuthorizationElementTypeHelper()
		{
		}
	}
}
