/*
 * Marshals a code set id as a bare unsigned long. Its type code is an alias named CodeSetId over
 * the primitive ulong type; it is built on the first call to type() and then cached in a static
 * field. insert and extract pass through write and read on the Any's streams.
 */
using Dralevik.CORBA.portable;
using Dralevik.CORBA;

//
// IDL:omg.org/CONV_FRAME/CodeSetId:1.0
//

namespace Dralevik.CONV_FRAME
{
	public class CodeSetIdHelper
	{
		private static string _id = "IDL:omg.org/CONV_FRAME/CodeSetId:1.0";
		private static TypeCode _typeCode = null;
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
			TypeCode _tmp = _ORB.ORB().get_primitive_tc(TCKind.tk_ulong);
			_tmp = _ORB.ORB().create_alias_tc(id(),"CodeSetId",_tmp);
			return _tmp;
		}
		public static void insert(Dralevik.CORBA.Any a,uint s)
		{
			a.type(type());
			write(a.create_output_stream(),s);
		}
		public static uint extract(Dralevik.CORBA.Any a)
		{
			return read(a.create_input_stream());
		}	
		public static void write(Dralevik.CORBA.portable.OutputStream outpStream,uint s)
		{
			outpStream.write_ulong(s);
		}
		public static uint read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			return inpStream.read_ulong();
		}
	}
}
