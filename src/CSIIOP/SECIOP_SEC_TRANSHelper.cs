/*
 * Encodes and decodes the SECIOP_SEC_TRANS record by chaining the association options, OID,
 * exported name and transport address list helpers in a fixed field order. type() caches its
 * TypeCode on first use, insert tags an Any with that TypeCode before writing, and read must
 * follow the exact order write uses.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP
{
	public partial class SECIOP_SEC_TRANSHelper
	{
		private static string _id = "IDL:omg.org/CSIIOP/SECIOP_SEC_TRANS:1.0";
		private static TypeCode _typeCode = null;
		private static bool _active = false;

		public SECIOP_SEC_TRANSHelper(){}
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

		public static void insert(Any a, SECIOP_SEC_TRANS s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static SECIOP_SEC_TRANS extract(Any a)
		{
			return read(a.create_input_stream());
		}

		/// <summary>
		/// target_supports is written before target_requires through the same helper, so swapping
		/// them changes nothing on the wire but swaps the values on read. A null record raises
		/// BAD_PARAM.
		/// </summary>
		public static void write(OutputStream outpStream, SECIOP_SEC_TRANS s) 
		{
			if ((object)s == null) throw new BAD_PARAM();

			AssociationOptionsHelper.write(outpStream, s.target_supports);
			AssociationOptionsHelper.write(outpStream, s.target_requires);
			Dralevik.CSI.OIDHelper.write(outpStream, s.mech_oid);
			Dralevik.CSI.GSS_NT_ExportedNameHelper.write(outpStream, s.target_name);
			TransportAddressListHelper.write(outpStream, s.addresses);
		}

		public static SECIOP_SEC_TRANS read(InputStream inpStream) 
		{
			SECIOP_SEC_TRANS s = new SECIOP_SEC_TRANS();

			s.target_supports = AssociationOptionsHelper.read(inpStream);
			s.target_requires = AssociationOptionsHelper.read(inpStream);
			s.mech_oid = Dralevik.CSI.OIDHelper.read(inpStream);
			s.target_name = Dralevik.CSI.GSS_NT_ExportedNameHelper.read(inpStream);
			// The address list is last, so its count prefix comes after the name bytes.
			s.addresses = TransportAddressListHelper.read(inpStream);
			return s;
		}
	} // class SECIOP_SEC_TRANSHelper
}
