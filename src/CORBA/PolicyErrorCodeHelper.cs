/*
 * Marshals PolicyErrorCode, a short: write and read move one short, insert and extract go through
 * an Any, and type() caches a TypeCode built on its first call.
 */
namespace Dralevik.CORBA
{
	public class PolicyErrorCodeHelper
	{
		private static string  _id = "IDL:omg.org/CORBA/PolicyErrorCode:1.0";
		
		public static string id()
		{
			return _id;
		}
		
		private static TypeCode _typeCode = null;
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
			var result = _ORB.ORB().get_primitive_tc(TCKind.tk_short);
			// Aliasing keeps the wire form a bare short while an Any reports the PolicyErrorCode
			// name and id.
			result = _ORB.ORB().create_alias_tc(id(),"PolicyErrorCode",result);
			return result;
		}
		
		public static void insert(Any a, short s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}
		
		public static short extract(Any a)
		{
			return read(a.create_input_stream());
		}
		
		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, short s)
		{
			outpStream.write_short(s);
		}

		public static short read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			return inpStream.read_short();
		}
	}
}
