/*
 * Marshals an EstablishContext by chaining four helpers: context id, authorization token sequence,
 * identity token union and client authentication GSS token. read calls the matching helper reads
 * in the same order, and each consumes exactly what its writer produced.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using System;

namespace Dralevik.CSI
{

public partial class EstablishContextHelper
{

	public static string id()
	{
		return _id;
	}


	public static TypeCode type()
	{
		// Lazily builds and caches the TypeCode.
		if (_typeCode == null)
		{
			_typeCode = create_type();
		}

		return _typeCode;
	}

	public static void insert(Any a, EstablishContext s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}


	public static EstablishContext extract(Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(OutputStream outpStream, EstablishContext s)
	{
		// A null message throws BAD_PARAM before any bytes are written.
		if ((object)s == null)
		{
			throw new BAD_PARAM();
		}

		Dralevik.CSI.ContextIdHelper.write(outpStream, s.client_context_id);
		// A null authorization_token is written as an empty sequence by AuthorizationTokenHelper,
		// so it decodes as an empty array.
		Dralevik.CSI.AuthorizationTokenHelper.write(outpStream, s.authorization_token);
		Dralevik.CSI.IdentityTokenHelper.write(outpStream, s.identity_token);
		Dralevik.CSI.GSSTokenHelper.write(outpStream, s.client_authentication_token);
	}

	public static EstablishContext read(InputStream inpStream)
	{
		EstablishContext sResult = new EstablishContext();
		sResult.client_context_id = Dralevik.CSI.ContextIdHelper.read(inpStream);
		sResult.authorization_token = Dralevik.CSI.AuthorizationTokenHelper.read(inpStream);
		sResult.identity_token = Dralevik.CSI.IdentityTokenHelper.read(inpStream);
		sResult.client_authentication_token = Dralevik.CSI.GSSTokenHelper.read(inpStream);
		return sResult;
	}

	private static string _id = "IDL:omg.org/CSI/EstablishContext:1.0";

	private static TypeCode _typeCode = null;
	private static bool _active = false;
}
}
