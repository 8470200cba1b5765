/*
 * Marshals PolicyList, a sequence of Policy references, as a long count followed by each element
 * through PolicyHelper. The TypeCode aliases a sequence TypeCode and is cached after first use.
 */
using System.Collections.Generic;

namespace Dralevik.CORBA
{
	public class PolicyListHelper
	{
		private static string  _id = "IDL:omg.org/CORBA/PolicyList:1.0";
		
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
			//member type
			_result = PolicyHelper.create_type();

			//ArrayDef - sequence
			_result = _ORB.ORB().create_sequence_tc(0, _result);
			// Bound 0 in the sequence TypeCode above means unbounded; the alias adds the
			// PolicyList name and id.
			_result = _ORB.ORB().create_alias_tc(Dralevik.CORBA.PolicyListHelper.id(),"PolicyList", _result);
			return _result;
		}

		public static void insert(Any a, Policy[] s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}
		
		public static Policy[] extract(Any a)
		{
			return read(a.create_input_stream());
		}
		
		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, Policy[] s)
		{
			// A null array is written as count 0, so it reads back as an empty array, not null.
			if (s == null)
			{
				outpStream.write_long(0);
				return;
			}
			outpStream.write_long(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				PolicyHelper.write(outpStream, s[i]);
			}
		}

		public static Policy[] read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			var __len0 = inpStream.read_long();
			// A negative count throws MARSHAL before any element is read; count 0 returns an empty
			// array.
			if (__len0 < 0)
			{
				throw new MARSHAL("Invalid sequence length");
			}
			var items = new List<Policy>();

			for (var i = 0; i < __len0; ++i)
				items.Add(PolicyHelper.read(inpStream));
			return items.ToArray();
		}
	}
}
