/*
 * Marshals TypedEventChannel object references and converts generic CORBA objects to that
 * interface. insert and extract go through write and read, and read passes each decoded reference
 * to narrow, so callers get a typed reference or null.
 */
using System;
using Dralevik.CORBA;

namespace Dralevik.CosTypedEventChannelAdmin {
	public class TypedEventChannelHelper {
		private static string _id = "IDL:omg.org/CosTypedEventChannelAdmin/TypedEventChannel:1.0";
		private static Dralevik.CORBA.TypeCode _typeCode = null;

		public static string id() {
			return _id;
		}

		public static Dralevik.CORBA.TypeCode type() {
			// Lazy cache: the first call asks the ORB for the interface type code, and later calls
			// return that same instance.
			if (_typeCode == null) {
				_typeCode = create_type();
			}
			return _typeCode;
		}

		public static Dralevik.CORBA.TypeCode create_type() {
			return Dralevik.CORBA._ORB.ORB().create_interface_tc(id(), "TypedEventChannel");
		}

		public static void insert(Dralevik.CORBA.Any a, TypedEventChannel s) {
			// The type code is set before the reference is written, so the Any is typed when its
			// value is stored.
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static TypedEventChannel extract(Dralevik.CORBA.Any a) {
			return read(a.create_input_stream());
		}

		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, TypedEventChannel s) {
			outpStream.write_Object(s);
		}

		public static TypedEventChannel read(Dralevik.CORBA.portable.InputStream inpStream) {
			return narrow(inpStream.read_Object());
		}

		/// <summary>
		/// Returns null for null and casts objects that already implement the interface. Any other
		/// object whose _is_a accepts the repository id is wrapped in a new stub that shares its
		/// delegate. Everything else gets BAD_PARAM.
		/// </summary>
		public static TypedEventChannel narrow(Dralevik.CORBA.Object obj) {
			if (obj == null)
				return null;
			else if (obj is TypedEventChannel)
				return (TypedEventChannel)obj;
			else if (obj._is_a(id())) {
				_TypedEventChannelStub stub = new _TypedEventChannelStub();
				stub._set_delegate(((Dralevik.CORBA.portable.ObjectImpl)obj)._get_delegate());
				return stub;
			} else
				throw new Dralevik.CORBA.BAD_PARAM("Narrow failed");
		}
	}
}
