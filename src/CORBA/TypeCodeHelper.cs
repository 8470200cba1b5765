/*
 * Marshals TypeCode values as object references between CORBA streams and Any values; read hands
 * each object it gets to narrow, which turns a generic CORBA object into a TypeCode.
 */
using Dralevik.CORBA;
using System;
namespace Dralevik.CORBA
{
	public class TypeCodeHelper
	{
		static string _id = "IDL:CORBA/TypeCode:1.0";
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
			// The TypeCode that describes TypeCode itself is an interface TypeCode under this id.
			return _ORB.ORB().create_interface_tc(id(), "TypeCode");
		}
		public static void insert(Any a, TypeCode s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}
		public static TypeCode extract(Any a)
		{
			return read(a.create_input_stream());
		}
		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, TypeCode s)
		{
			outpStream.write_Object(s);
		}
		public static TypeCode read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			return narrow(inpStream.read_Object());
		}
		public static TypeCode narrow(Dralevik.CORBA.Object obj)
		{
			if (obj == null)
			{
				// Null passes through unchanged, so a null reference read from a stream yields
				// null.
				return null;
			}
			if (obj is TypeCode)
			{
				return (TypeCode)obj;
			}
			else if (obj._is_a(id()))
			{
				// An object that answers _is_a for this id but is not a TypeCode gets a stub that
				// shares its delegate, so calls on the stub go through the same delegate.
				_TypeCodeStub stub = new _TypeCodeStub();
				stub._set_delegate(((Dralevik.CORBA.portable.ObjectImpl)obj)._get_delegate());
				return stub;
			}
			// Reached only when the object is neither a TypeCode nor reports this id.
			throw new BAD_PARAM("Narrow failed");
		}
	}
}
