/*
 * Treats AssociationOptions as an alias for an unsigned short. write and read pass a ushort
 * straight through the stream, create_type builds the alias TypeCode, and type() caches it.
 * AS_ContextSecHelper and SAS_ContextSecHelper use it for their target_supports and
 * target_requires fields.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using System;

namespace Dralevik.CSIIOP
{

public class AssociationOptionsHelper
{

	public static string id()
	{
		return _id;
	}


	public static TypeCode type()
	{
		// Built lazily on the first call and reused afterwards.
		if (_typeCode == null)
		{
			_typeCode = create_type();
		}

		return _typeCode;
	}


	public static TypeCode create_type()
	{
		TypeCode originalType = Dralevik.CORBA._ORB.ORB().get_primitive_tc(Dralevik.CORBA.TCKind.tk_ushort);
		return Dralevik.CORBA._ORB.ORB().create_alias_tc(Dralevik.CSIIOP.AssociationOptionsHelper.id(), "AssociationOptions", originalType);
	}

	public static void insert(Any anAny, ushort s)
	{
		anAny.type(type());
		Dralevik.CSIIOP.AssociationOptionsHelper.write(anAny.create_output_stream(), s);
	}


	public static ushort extract(Any anAny)
	{
		return read(anAny.create_input_stream());
	}

	public static void write(OutputStream outpStream, ushort s)
	{
		outpStream.write_ushort(s);
	}

	public static ushort read(InputStream inpStream)
	{
		return inpStream.read_ushort();
	}

	private static string _id = "IDL:omg.org/CSIIOP/AssociationOptions:1.0";

	private static TypeCode _typeCode = null;

}
}
