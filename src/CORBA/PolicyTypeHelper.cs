/*
 * Marshals PolicyType, an alias of unsigned long, between uint values and streams or an Any.
 * type() builds the alias TypeCode on its first call and returns the same one afterwards.
 */
namespace Dralevik.CORBA
{
	public class PolicyTypeHelper
	{
		private static string  _id = "IDL:omg.org/CORBA/PolicyType:1.0";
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
			TypeCode _result;
			// tk_ulong matches the 32-bit uint that write_ulong and read_ulong carry.
			_result = _ORB.ORB().get_primitive_tc(TCKind.tk_ulong);
			_result = _ORB.ORB().create_alias_tc(id(),"PolicyType",_result);
			return _result;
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
		
		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, uint s)
		{
			outpStream.write_ulong(s);
		}
		
		public static uint read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			return inpStream.read_ulong();
		}
	}
}
