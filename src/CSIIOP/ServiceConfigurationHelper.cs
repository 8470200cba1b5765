/*
 * Marshals a ServiceConfiguration as its syntax, an unsigned long, followed by its name as an
 * octet sequence. read decodes the two in that order into a new struct, and
 * ServiceConfigurationListHelper calls both for each list element.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using System;

namespace Dralevik.CSIIOP
{

public partial class ServiceConfigurationHelper
{

	public static string id()
	{
		return _id;
	}


	public static TypeCode type()
	{
		// The TypeCode is built once on the first call and cached.
		if (_typeCode == null)
		{
			_typeCode = create_type();
		}

		return _typeCode;
	}

	public static void insert(Any a, ServiceConfiguration s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static ServiceConfiguration extract(Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(OutputStream outpStream, ServiceConfiguration s)
	{
		if ((object)s == null)
		{
			throw new BAD_PARAM();
		}

		Dralevik.CSIIOP.ServiceConfigurationSyntaxHelper.write(outpStream, s.syntax);
		// A null name is written as length 0 and decodes as an empty array.
		Dralevik.CSIIOP.ServiceSpecificNameHelper.write(outpStream, s.name);
	}

	public static ServiceConfiguration read(InputStream inpStream)
	{
		ServiceConfiguration sResult = new ServiceConfiguration();
		sResult.syntax = Dralevik.CSIIOP.ServiceConfigurationSyntaxHelper.read(inpStream);
		sResult.name = Dralevik.CSIIOP.ServiceSpecificNameHelper.read(inpStream);
		return sResult;
	}

	private static string _id = "IDL:omg.org/CSIIOP/ServiceConfiguration:1.0";

	private static TypeCode _typeCode = null;
	private static bool _active = false;
}
}
