/*
 * Marshals an AS_ContextSec as target_supports, target_requires, the client authentication
 * mechanism OID and the target exported name, using a CSI or CSIIOP helper for each. read decodes
 * them in the same order into a fresh struct.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using System;

namespace Dralevik.CSIIOP
{

public partial class AS_ContextSecHelper
{

	public static string id()
	{
		return _id;
	}


	public static TypeCode type()
	{
		// Creates the TypeCode on first request and caches it for all later calls.
		if (_typeCode == null)
		{
			_typeCode = create_type();
		}

		return _typeCode;
	}

	public static void insert(Any a, AS_ContextSec s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static AS_ContextSec extract(Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(OutputStream outpStream, AS_ContextSec s)
	{
		if ((object)s == null)
		{
			throw new BAD_PARAM();
		}

		// Both option fields go through AssociationOptionsHelper, so each is an unsigned short on
		// the wire.
		Dralevik.CSIIOP.AssociationOptionsHelper.write(outpStream, s.target_supports);
		Dralevik.CSIIOP.AssociationOptionsHelper.write(outpStream, s.target_requires);
		Dralevik.CSI.OIDHelper.write(outpStream, s.client_authentication_mech);
		Dralevik.CSI.GSS_NT_ExportedNameHelper.write(outpStream, s.target_name);
	}

	public static AS_ContextSec read(InputStream inpStream)
	{
		// AS_ContextSec is a struct, so sResult is returned by value after its four fields are
		// filled.
		AS_ContextSec sResult = new AS_ContextSec();
		sResult.target_supports = Dralevik.CSIIOP.AssociationOptionsHelper.read(inpStream);
		sResult.target_requires = Dralevik.CSIIOP.AssociationOptionsHelper.read(inpStream);
		sResult.client_authentication_mech = Dralevik.CSI.OIDHelper.read(inpStream);
		sResult.target_name = Dralevik.CSI.GSS_NT_ExportedNameHelper.read(inpStream);
		return sResult;
	}

	private static string _id = "IDL:omg.org/CSIIOP/AS_ContextSec:1.0";

	private static TypeCode _typeCode = null;
	private static bool _active = false;
}
}
