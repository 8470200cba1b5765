/*
 * Converts IDLType object references to and from streams and Any values: insert and extract go
 * through write and read, and read narrows what it gets. type() builds the interface TypeCode on
 * its first call and returns that same one on later calls.
 */
using System;
namespace Dralevik.CORBA
{

	public class IDLTypeHelper
	{
		private static string  _id = "IDL:omg.org/CORBA/IDLType:1.0";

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
			return _ORB.ORB().create_interface_tc(id(),"IDLType");
		}

		public static void  insert(Any a, IDLType s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static IDLType  extract(Any a)
		{
			return read(a.create_input_stream());
		}

		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, IDLType s)
		{
			outpStream.write_Object(s);
		}

		public static IDLType read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			return narrow(inpStream.read_Object());
		}

		/// <summary>
		/// Null gives null and an object already implementing IDLType is cast. Otherwise an object
		/// that answers yes to _is_a for this id gets an _IDLTypeStub sharing its delegate, and
		/// anything else throws BAD_PARAM.
		/// </summary>
		public static IDLType narrow(Object obj)
		{
			if (obj == null)
			{
				return null;
			}
			if (obj is IDLType)
			{
				return (IDLType) obj;
			}
			
			if (obj._is_a(id()))
			{
				_IDLTypeStub stub = new _IDLTypeStub();
				stub._set_delegate(((Dralevik.CORBA.portable.ObjectImpl) obj)._get_delegate());
				return stub;
			}
			
			throw new BAD_PARAM("Narrow failed");
		}
	}
}
