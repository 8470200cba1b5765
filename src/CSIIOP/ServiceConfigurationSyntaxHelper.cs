/*
 * Treats ServiceConfigurationSyntax as an alias for an unsigned long. write and read move a uint
 * straight through the stream, and create_type builds the alias TypeCode that type() caches.
 * ServiceConfigurationHelper uses it for the syntax field.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using System;

namespace Dralevik.CSIIOP
{

public class ServiceConfigurationSyntaxHelper
{

	public static string id()
	{
		return _id;
	}


	public static TypeCode type()
	{
		// The first call creates the TypeCode and stores it; later calls return the stored
		// instance.
		if (_typeCode == null)
		{
			_typeCode = create_type();
		}

		return _typeCode;
	}


	public static TypeCode create_type()
	{
		TypeCode originalType = Dralevik.CORBA._ORB.ORB().get_primitive_tc(Dralevik.CORBA.TCKind.tk_ulong);
		return Dralevik.CORBA._ORB.ORB().create_alias_tc(Dralevik.CSIIOP.ServiceConfigurationSyntaxHelper.id(), "ServiceConfigurationSyntax", originalType);
	}

	public static void insert(Any anAny, uint s)
	{
		anAny.type(type());
		Dralevik.CSIIOP.ServiceConfigurationSyntaxHelper.write(anAny.create_output_stream(), s);
	}


	public static uint extract(Any anAny)
	{
		return read(anAny.create_input_stream());
	}

	public static void write(OutputStream outpStream, uint s)
	{
		outpStream.write_ulong(s);
	}

	public static uint read(InputStream inpStream)
	{
		return inpStream.read_ulong();
	}

	private static string _id = "IDL:omg.org/CSIIOP/ServiceConfigurationSyntax:1.0";

	private static TypeCode _typeCode = null;

}
}
