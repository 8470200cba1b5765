/*
 * Marshals a StructMember as name, TypeCode and type_def reference, in that order, each through
 * its own helper. read must take the fields back in the same order.
 */
using System;

namespace Dralevik.CORBA
{
	public partial class StructMemberHelper
	{
		private static bool _active = false;
		
		private static string  _id = "IDL:omg.org/CORBA/StructMember:1.0";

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
		public static void  insert(Any a, StructMember s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static StructMember extract(Any a)
		{
			return read(a.create_input_stream());
		}

		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, StructMember s)
		{
			// Casting to object makes this a reference test that no == overload can change; null
			// throws BAD_PARAM.
			if ((object)s == null)
			{
				throw new BAD_PARAM();
			}
			IdentifierHelper.write(outpStream, s.name);
			TypeCodeHelper.write(outpStream, s.type);
			IDLTypeHelper.write(outpStream, s.type_def);
		}

		public static StructMember read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			StructMember __struct = new StructMember();
			__struct.name = IdentifierHelper.read(inpStream);
			__struct.type = TypeCodeHelper.read(inpStream);
			// IDLTypeHelper narrows type_def, so it may come back null or as an _IDLTypeStub.
			__struct.type_def = IDLTypeHelper.read(inpStream);
			return __struct;
		}
	}
}
