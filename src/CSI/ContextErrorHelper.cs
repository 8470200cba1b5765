/*
 * Marshals a ContextError as client context id, major status, minor status and error token, with
 * each status written as a long. read consumes the fields in exactly this order, so the two
 * methods must change together.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using System;

namespace Dralevik.CSI
{

public partial class ContextErrorHelper
{

	public static string id()
	{
		return _id;
	}


	public static TypeCode type()
	{
		// The first call builds the TypeCode; later calls reuse the cached value.
		if (_typeCode == null)
		{
			_typeCode = create_type();
		}

		return _typeCode;
	}

	public static void insert(Any a, ContextError s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static ContextError extract(Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(OutputStream outpStream, ContextError s)
	{
		if ((object)s == null)
		{
			throw new BAD_PARAM();
		}

		Dralevik.CSI.ContextIdHelper.write(outpStream, s.client_context_id);
		// major_status goes out before minor_status; swapping the order on one side only would
		// silently exchange the two codes when decoded.
		outpStream.write_long(s.major_status);
		outpStream.write_long(s.minor_status);
		Dralevik.CSI.GSSTokenHelper.write(outpStream, s.error_token);
	}

	public static ContextError read(InputStream inpStream)
	{
		ContextError sResult = new ContextError();
		sResult.client_context_id = Dralevik.CSI.ContextIdHelper.read(inpStream);
		sResult.major_status = inpStream.read_long();
		sResult.minor_status = inpStream.read_long();
		sResult.error_token = Dralevik.CSI.GSSTokenHelper.read(inpStream);
		return sResult;
	}

	private static string _id = "IDL:omg.org/CSI/ContextError:1.0";

	private static TypeCode _typeCode = null;
	private static bool _active = false;
}
}
