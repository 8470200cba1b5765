/*
 * Marshals RepositoryId values, a string alias, between CORBA streams and Any values; type()
 * builds the alias TypeCode once through create_type and caches it.
 */
using Dralevik.CORBA;
using System;
namespace Dralevik.CORBA
{
	public class RepositoryIdHelper
	{
		static string _id = "IDL:CORBA/RepositoryId:1.0";
		static TypeCode _typeCode = null;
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
			TypeCode type;
			// Bound 0 gives an unbounded string TypeCode, which the alias then wraps under this id
			// and name.
			type = _ORB.ORB().create_string_tc(0);
			type = _ORB.ORB().create_alias_tc(id(), "RepositoryId", type);
			return type;
		}
		public static void insert(Any a, string s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}
		public static string extract(Any a)
		{
			return read(a.create_input_stream());
		}
		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, string s)
		{
			if (s == null)
			{
				// Null is rejected with BAD_PARAM before anything reaches the stream, so a stream
				// never holds a partial value.
				throw new BAD_PARAM();
			}
			outpStream.write_string(s);
		}
		public static string read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			return inpStream.read_string();
		}
	}
}
