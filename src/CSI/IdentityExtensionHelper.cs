/*
 * Encodes an IdentityExtension, an octet sequence, as a long length followed by one octet per
 * byte. create_type describes it as an alias of an unbounded octet sequence. IdentityTokenHelper
 * uses it for identity token kinds that it does not list.
 */
using System;
using System.Collections.Generic;
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
namespace Dralevik.CSI {

public class IdentityExtensionHelper
{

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
		TypeCode sqElemType = Dralevik.CORBA._ORB.ORB().get_primitive_tc(Dralevik.CORBA.TCKind.tk_octet);
		sqElemType = Dralevik.CORBA._ORB.ORB().create_sequence_tc(0, sqElemType);
		return Dralevik.CORBA._ORB.ORB().create_alias_tc(Dralevik.CSI.IdentityExtensionHelper.id(), "IdentityExtension", sqElemType);
	}

	public static void insert(Any anAny, byte[] s)
	{
		anAny.type(type());
		Dralevik.CSI.IdentityExtensionHelper.write(anAny.create_output_stream(), s);
	}

	public static byte[] extract(Any anAny)
	{
		return read(anAny.create_input_stream());
	}

	public static void write(OutputStream outpStream, byte[] s)
	{
		// Null is sent as length 0 and reads back as an empty array.
		if (s == null)
		{
			outpStream.write_long(0);
		}
		else
		{
			outpStream.write_long(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				outpStream.write_octet(s[i]);
			}
		}
	}

	public static byte[] read(InputStream inpStream)
	{
		int length = inpStream.read_long();
		List<byte> octets = new List<byte>();
		// Bytes are read one at a time; a length of 4 yields four read_octet calls and a 4-byte
		// array.
		for (uint i = 0; i < (uint)length; i++)
		{
			octets.Add(inpStream.read_octet());
		}

		return octets.ToArray();
	}

	private static string _id = "IDL:omg.org/CSI/IdentityExtension:1.0";

	private static TypeCode _typeCode = null;
}
}
