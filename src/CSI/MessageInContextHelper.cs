/*
 * Marshals a MessageInContext as a client context id followed by a boolean discard flag. read
 * decodes both in the same order, and insert and extract carry the value inside an Any.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using System;

namespace Dralevik.CSI
{

public partial class MessageInContextHelper
{

	public static string id()
	{
		return _id;
	}


	public static TypeCode type()
	{
		// The TypeCode comes from create_type on first use and is cached afterwards.
		if (_typeCode == null)
		{
			_typeCode = create_type();
		}

		return _typeCode;
	}

	public static void insert(Any a, MessageInContext s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static MessageInContext extract(Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(OutputStream outpStream, MessageInContext s)
	{
		// A null message fails with BAD_PARAM and nothing is written.
		if ((object)s == null)
		{
			throw new BAD_PARAM();
		}

		Dralevik.CSI.ContextIdHelper.write(outpStream, s.client_context_id);
		outpStream.write_boolean(s.discard_context);
	}

	public static MessageInContext read(InputStream inpStream)
	{
		MessageInContext sResult = new MessageInContext();
		sResult.client_context_id = Dralevik.CSI.ContextIdHelper.read(inpStream);
		sResult.discard_context = inpStream.read_boolean();
		return sResult;
	}

	private static string _id = "IDL:omg.org/CSI/MessageInContext:1.0";

	private static TypeCode _typeCode = null;
	private static bool _active = false;
}
}
