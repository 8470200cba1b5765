/*
 * Marshals Policy object references: write puts a reference on the stream, read takes one back and
 * narrows it, and insert and extract do the same through an Any typed with the cached interface
 * TypeCode.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.CORBA
{
	public class PolicyHelper
	{
		private static string  _id = "IDL:omg.org/CORBA/Policy:1.0";
		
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
			//  ObjectDef - interface
			return _ORB.ORB().create_interface_tc(id(), "Policy");
		}
		
		public static void insert(Any a, Policy s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static Policy extract(Any a)
		{
			return read(a.create_input_stream());
		}
		
		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, Policy s)
		{
			outpStream.write_Object(s);
		}
		
		public static Policy read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			return narrow(inpStream.read_Object());
		}
		
		/// <summary>
		/// Null gives null and an object already implementing Policy is cast. A remote object that
		/// passes _is_a for this id is wrapped in a _PolicyStub sharing its delegate, so calls
		/// reach the same target; any other object throws BAD_PARAM.
		/// </summary>
		public static Policy narrow(Object obj)
		{
			if (obj == null)
			{
				return null;
			}
			if (obj is Policy)
			{
				return (Policy) obj;
			}
			
			if (obj._is_a(id()))
			{
				_PolicyStub stub = new _PolicyStub();
				stub._set_delegate(((Dralevik.CORBA.portable.ObjectImpl) obj)._get_delegate());
				return stub;
			}
			
			throw new BAD_PARAM("Narrow failed");
		}
	}
}
