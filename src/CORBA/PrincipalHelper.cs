/*
 * Marshals Principal, an unbounded sequence of octets, between byte arrays and streams as a long
 * count followed by one octet per byte. The alias TypeCode over that sequence is built on first
 * use and cached.
 */
using System.Collections.Generic;

namespace Dralevik.CORBA
{
	internal class PrincipalHelper
	{
		private static string  _id = "IDL:CORBA/Principal:1.0";
		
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
			//  ArrayDef - sequence 
			_result = _ORB.ORB().get_primitive_tc(Dralevik.CORBA.TCKind.tk_octet);
			_result = _ORB.ORB().create_sequence_tc(0, _result);
			_result = _ORB.ORB().create_alias_tc(id(),"Principal",_result);
			return _result;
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

		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, byte[] s)
		{
			// Null goes out as count 0, so it reads back as an empty array.
			if (s == null)
			{
				outpStream.write_long(0);
				return;
			}
			outpStream.write_long(s.Length);
			for (int __index = 0; __index < s.Length; __index++)
			{
				outpStream.write_octet(s[__index]);
			}
		}

		public static byte[] read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			int _len0 = inpStream.read_long();
			// Negative counts throw MARSHAL. Count 3 followed by octets 10, 20 and 30 reads back
			// as a three-byte array holding those values.
			if (_len0 < 0)
			{
				throw new MARSHAL("Invalid sequence length");
			}
			List<byte> _items = new List<byte>();
			
			for (int __index = 0; __index < _len0; ++__index)
				_items.Add(inpStream.read_octet());
			return _items.ToArray();
		}
	}
}
