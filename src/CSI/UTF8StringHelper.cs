/*
 * Treats a UTF-8 string as an opaque byte array, typed as an alias of an unbounded octet sequence;
 * no text decoding happens here. write sends a 32-bit byte count and then the bytes one at a time,
 * and read rebuilds an array of that length. insert tags an Any with the TypeCode cached by type()
 * before writing, and extract reads from the Any's input stream.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.CSI
{

	public class  UTF8StringHelper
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
			TypeCode _tc0 = _ORB.ORB().get_primitive_tc(Dralevik.CORBA.TCKind.tk_octet);
			_tc0 = _ORB.ORB().create_sequence_tc(0, _tc0);
			_tc0 = _ORB.ORB().create_alias_tc(Dralevik.CSI.UTF8StringHelper.id(), "UTF8String", _tc0);
			return _tc0;
		}

		public static void insert(Any a, byte[] s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static byte[] extract(Any a)
		{
			return read(a.create_input_stream());
		}

		public static void write(OutputStream outpStream, byte[] s)
		{
			// Null goes out as count 0, so read returns an empty array.
			if (s == null)
			{
				outpStream.write_long(0);
			}
			else
			{
				outpStream.write_long(s.Length);
				for (int ix = 0;ix < s.Length;++ix)
				{
					outpStream.write_octet(s[ix]);
				}
			}
		}

		public static byte[] read(InputStream inpStream)
		{
			uint _len0 = (uint)inpStream.read_long();
			System.Collections.Generic.List<byte> _buf0 = new System.Collections.Generic.List<byte>();
			for (int ix = 0;ix < _len0;ix++)
			{
				_buf0.Add(inpStream.read_octet());
			}
			return _buf0.ToArray();
		}
		private static string _id = "IDL:omg.org/CSI/UTF8String:1.0";

		private static TypeCode _typeCode = null;
		public UTF8StringHelper()
		{
		}
	}
}
