/*
 * Treats StringOID as an alias for an unbounded string. write and read pass the value straight to
 * write_string and read_string, and create_type builds the alias TypeCode that type() caches.
 */
using System;
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
namespace Dralevik.CSI {

public class StringOIDHelper: System.Object
{

	public static string id()
	{
		return _id;
	}


	public static TypeCode type()
	{
		// The first call builds the TypeCode; later calls reuse it.
		if (_typeCode == null)
		{
			_typeCode = create_type();
		}

		return _typeCode;
	}


	public static TypeCode create_type()
	{
		// A bound of 0 means the string has no length limit.
		TypeCode originalType = Dralevik.CORBA._ORB.ORB().create_string_tc(0);
		return Dralevik.CORBA._ORB.ORB().create_alias_tc(Dralevik.CSI.StringOIDHelper.id(), "StringOID", originalType);
	}

	public static void insert(Any anAny, string s)
	{
		anAny.type(type());
		Dralevik.CSI.StringOIDHelper.write(anAny.create_output_stream(), s);
	}

	public static string extract(Any anAny)
	{
		return read(anAny.create_input_stream());
	}

	public static void write(OutputStream outpStream, string s)
	{
		outpStream.write_string(s);
	}

	public static string read(InputStream inpStream)
	{
		return inpStream.read_string();
	}

	private static string _id = "IDL:omg.org/CSI/StringOID:1.0";

	private static TypeCode _typeCode = null;
}
}
