/*
 * Marshals an AuthorizationElement as two consecutive fields, its type and then its contents, and
 * hands each field to its own helper. read rebuilds the element in that same order, and insert and
 * extract carry the value through an Any's streams.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using System;

namespace Dralevik.CSI
{

public partial class AuthorizationElementHelper
{

	public static string id()
	{
		return _id;
	}


	public static TypeCode type()
	{
		// The TypeCode is built on the first call and kept in _typeCode, so later calls return the
		// same instance.
		if (_typeCode == null)
		{
			_typeCode = create_type();
		}

		return _typeCode;
	}


	public static void insert(Any a, AuthorizationElement s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}


	public static AuthorizationElement extract(Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(OutputStream outpStream, AuthorizationElement s)
	{
		if ((object)s == null)
		{
			throw new BAD_PARAM();
		}

		// write and read must both keep the_type before the_element, because each side consumes
		// the stream strictly in sequence.
		Dralevik.CSI.AuthorizationElementTypeHelper.write(outpStream, s.the_type);
		Dralevik.CSI.AuthorizationElementContentsHelper.write(outpStream, s.the_element);
	}

	public static AuthorizationElement read(InputStream inpStream)
	{
		AuthorizationElement sResult = new AuthorizationElement();
		sResult.the_type = Dralevik.CSI.AuthorizationElementTypeHelper.read(inpStream);
		sResult.the_element = Dralevik.CSI.AuthorizationElementContentsHelper.read(inpStream);
		return sResult;
	}

	private static string _id = "IDL:omg.org/CSI/AuthorizationElement:1.0";

	private static TypeCode _typeCode = null;
	private static bool _active = false;
}
}
