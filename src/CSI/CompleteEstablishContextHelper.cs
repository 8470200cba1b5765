/*
 * Marshals a CompleteEstablishContext as its client context id, a boolean stateful flag and a
 * final GSS token, in that fixed order. read decodes the same three fields in the same order into
 * a new instance, and insert and extract wrap this round trip in an Any.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using System;

namespace Dralevik.CSI
{

public partial class CompleteEstablishContextHelper
{

	public static string id()
	{
		return _id;
	}


	public static TypeCode type()
	{
		// Builds the TypeCode on first use and then returns the cached one.
		if (_typeCode == null)
		{
			_typeCode = create_type();
		}

		return _typeCode;
	}

	public static void insert(Any a, CompleteEstablishContext s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}


	public static CompleteEstablishContext extract(Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(OutputStream outpStream, CompleteEstablishContext s)
	{
		// A null value raises BAD_PARAM before any field is written.
		if ((object)s == null)
		{
			throw new BAD_PARAM();
		}

		Dralevik.CSI.ContextIdHelper.write(outpStream, s.client_context_id);
		outpStream.write_boolean(s.context_stateful);
		Dralevik.CSI.GSSTokenHelper.write(outpStream, s.final_context_token);
	}

	public static CompleteEstablishContext read(InputStream inpStream)
	{
		CompleteEstablishContext sResult = new CompleteEstablishContext();
		sResult.client_context_id = Dralevik.CSI.ContextIdHelper.read(inpStream);
		sResult.context_stateful = inpStream.read_boolean();
		sResult.final_context_token = Dralevik.CSI.GSSTokenHelper.read(inpStream);
		return sResult;
	}

	private static string _id = "IDL:omg.org/CSI/CompleteEstablishContext:1.0";

	private static TypeCode _typeCode = null;
	private static bool _active = false;
}
}
