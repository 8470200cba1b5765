/*
 * Encodes an AuthorizationToken as a sequence of AuthorizationElement values: a long count, then
 * each element written through AuthorizationElementHelper. create_type describes it as an alias of
 * an unbounded sequence of that element type, and type() caches the result. EstablishContextHelper
 * uses it for the authorization token field.
 */
using System;
using System.Collections.Generic;
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
namespace Dralevik.CSI {

public class AuthorizationTokenHelper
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
		TypeCode sqElemType = Dralevik.CSI.AuthorizationElementHelper.create_type();
		// A bound of 0 makes the sequence unbounded.
		sqElemType = Dralevik.CORBA._ORB.ORB().create_sequence_tc(0, sqElemType);
		return Dralevik.CORBA._ORB.ORB().create_alias_tc(Dralevik.CSI.AuthorizationTokenHelper.id(), "AuthorizationToken", sqElemType);
	}

	public static void insert(Any anAny, AuthorizationElement[] s)
	{
		anAny.type(type());
		Dralevik.CSI.AuthorizationTokenHelper.write(anAny.create_output_stream(), s);
	}

	public static AuthorizationElement[] extract(Any anAny)
	{
		return read(anAny.create_input_stream());
	}

	public static void write(OutputStream outpStream, AuthorizationElement[] s)
	{
		// A null array is sent as count 0, so it reads back as an empty array rather than null.
		if (s == null)
		{
			outpStream.write_long(0);
		}
		else
		{
			outpStream.write_long(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				Dralevik.CSI.AuthorizationElementHelper.write(outpStream, s[i]);
			}
		}
	}

	public static AuthorizationElement[] read(InputStream inpStream)
	{
		int length = inpStream.read_long();
		List<AuthorizationElement> elements = new List<AuthorizationElement>();
		// The count is read first and then exactly that many elements follow; for a count of 3,
		// three element reads run one after another.
		for (uint i = 0; i < (uint)length; i++)
		{
			elements.Add(Dralevik.CSI.AuthorizationElementHelper.read(inpStream));
		}

		return elements.ToArray();
	}

	private static string _id = "IDL:omg.org/CSI/AuthorizationToken:1.0";

	private static TypeCode _typeCode = null;
}
}
