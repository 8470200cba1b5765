/*
 * Encodes a ServiceConfigurationList as a long count followed by each ServiceConfiguration written
 * through its helper, and read reverses this into an array. create_type aliases an unbounded
 * sequence of the element TypeCode, and type() caches the result. SAS_ContextSecHelper uses this
 * for privilege authorities.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using System;
using System.Collections.Generic;

namespace Dralevik.CSIIOP
{

public class ServiceConfigurationListHelper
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
		TypeCode sqElemType = Dralevik.CSIIOP.ServiceConfigurationHelper.create_type();
		// A bound of 0 leaves the sequence unbounded.
		sqElemType = Dralevik.CORBA._ORB.ORB().create_sequence_tc(0, sqElemType);
		return Dralevik.CORBA._ORB.ORB().create_alias_tc(Dralevik.CSIIOP.ServiceConfigurationListHelper.id(), "ServiceConfigurationList", sqElemType);
	}

	public static void insert(Any anAny, ServiceConfiguration[] s)
	{
		anAny.type(type());
		Dralevik.CSIIOP.ServiceConfigurationListHelper.write(anAny.create_output_stream(), s);
	}

	public static ServiceConfiguration[] extract(Any anAny)
	{
		return read(anAny.create_input_stream());
	}

	public static void write(OutputStream outpStream, ServiceConfiguration[] s)
	{
		// A null array is written as count 0, so it reads back as empty, never as null.
		if (s == null)
		{
			outpStream.write_long(0);
		}
		else
		{
			outpStream.write_long(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				Dralevik.CSIIOP.ServiceConfigurationHelper.write(outpStream, s[i]);
			}
		}
	}

	public static ServiceConfiguration[] read(InputStream inpStream)
	{
		int length = inpStream.read_long();
		List<ServiceConfiguration> configurations = new List<ServiceConfiguration>();
		// Exactly count elements are decoded in order; for a count of 2 the stream holds two
		// syntax-and-name pairs one after another.
		for (uint i = 0; i < (uint)length; i++)
		{
			configurations.Add(Dralevik.CSIIOP.ServiceConfigurationHelper.read(inpStream));
		}

		return configurations.ToArray();
	}

	private static string _id = "IDL:omg.org/CSIIOP/ServiceConfigurationList:1.0";

	private static TypeCode _typeCode = null;
}
}
