/*
 * Marshals a SAS_ContextSec through five helpers in field order: two AssociationOptions, a
 * ServiceConfiguration sequence, an OID list and an IdentityTokenType. read consumes them in the
 * same order, so a change to either side must be mirrored on the other.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using System;

namespace Dralevik.CSIIOP
{

public partial class SAS_ContextSecHelper
{

	public static string id()
	{
		return _id;
	}


	public static TypeCode type()
	{
		// The first call creates the TypeCode; later calls return the cached instance.
		if (_typeCode == null)
		{
			_typeCode = create_type();
		}

		return _typeCode;
	}

	public static void insert(Any a, SAS_ContextSec s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static SAS_ContextSec extract(Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(OutputStream outpStream, SAS_ContextSec s)
	{
		if ((object)s == null)
		{
			throw new BAD_PARAM();
		}

		Dralevik.CSIIOP.AssociationOptionsHelper.write(outpStream, s.target_supports);
		Dralevik.CSIIOP.AssociationOptionsHelper.write(outpStream, s.target_requires);
		// A null privilege_authorities array is written as an empty sequence and decodes as an
		// empty array.
		Dralevik.CSIIOP.ServiceConfigurationListHelper.write(outpStream, s.privilege_authorities);
		Dralevik.CSI.OIDListHelper.write(outpStream, s.supported_naming_mechanisms);
		Dralevik.CSI.IdentityTokenTypeHelper.write(outpStream, s.supported_identity_types);
	}

	public static SAS_ContextSec read(InputStream inpStream)
	{
		SAS_ContextSec sResult = new SAS_ContextSec();
		sResult.target_supports = Dralevik.CSIIOP.AssociationOptionsHelper.read(inpStream);
		sResult.target_requires = Dralevik.CSIIOP.AssociationOptionsHelper.read(inpStream);
		sResult.privilege_authorities = Dralevik.CSIIOP.ServiceConfigurationListHelper.read(inpStream);
		sResult.supported_naming_mechanisms = Dralevik.CSI.OIDListHelper.read(inpStream);
		// The identity types travel as a single unsigned long.
		sResult.supported_identity_types = Dralevik.CSI.IdentityTokenTypeHelper.read(inpStream);
		return sResult;
	}

	private static string _id = "IDL:omg.org/CSIIOP/SAS_ContextSec:1.0";

	private static TypeCode _typeCode = null;
	private static bool _active = false;
}
}
