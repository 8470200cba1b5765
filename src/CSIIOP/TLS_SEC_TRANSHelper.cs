/*
 * Encodes and decodes the TLS_SEC_TRANS record as two association option values followed by a
 * counted transport address list, caching its TypeCode on the first type() call.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP
{
	public partial class TLS_SEC_TRANSHelper
	{
		private static string _id = "IDL:omg.org/CSIIOP/TLS_SEC_TRANS:1.0";
		private static TypeCode _typeCode = null;
		private static bool _active = false;

		public TLS_SEC_TRANSHelper(){}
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

		public static void insert(Any a, TLS_SEC_TRANS s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static TLS_SEC_TRANS extract(Any a)
		{
			return read(a.create_input_stream());
		}

		/// <summary>
		/// The order must match read: supports, requires, then addresses. A null addresses array
		/// goes out as a count of 0 and returns as an empty array. A null record raises BAD_PARAM.
		/// </summary>
		public static void write(OutputStream outpStream, TLS_SEC_TRANS s) 
		{
			if ((object)s == null) throw new BAD_PARAM();

			AssociationOptionsHelper.write(outpStream, s.target_supports);
			AssociationOptionsHelper.write(outpStream, s.target_requires);
			TransportAddressListHelper.write(outpStream, s.addresses);
		}

		public static TLS_SEC_TRANS read(InputStream inpStream) 
		{
			TLS_SEC_TRANS s = new TLS_SEC_TRANS();

			s.target_supports = AssociationOptionsHelper.read(inpStream);
			s.target_requires = AssociationOptionsHelper.read(inpStream);
			s.addresses = TransportAddressListHelper.read(inpStream);
			return s;
		}
	} // class TLS_SEC_TRANSHelper
}
