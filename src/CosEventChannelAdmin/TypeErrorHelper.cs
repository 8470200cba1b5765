/*
 * Marshals the TypeError exception and supplies its TypeCode. The exception travels as nothing but
 * its repository id string: write emits the id, and read consumes it and returns a new TypeError.
 * The proxy stubs call read to rebuild it from an ApplicationException reply. type caches the
 * TypeCode that create_type builds.
 */
namespace Dralevik.CosEventChannelAdmin
{

using System;

public class TypeErrorHelper 
{
	private static string  _id = "IDL:omg.org/CosEventChannelAdmin/TypeError:1.0";

	public static string id()
	{
		return _id;
	}

	private static Dralevik.CORBA.TypeCode _typeCode = null;
	private static bool _active = false;

	public static Dralevik.CORBA.TypeCode type()
	{
		if (_typeCode == null)
		{
			_typeCode = create_type();
		}

		return _typeCode;
	}

	public static Dralevik.CORBA.TypeCode create_type()
	{
		Dralevik.CORBA.TypeCode result;

		// Threads build the TypeCode one at a time; _active flags a build in progress, so a nested
		// call on the same thread, which the reentrant lock lets in, returns a recursive TypeCode
		// for the id.
		lock (typeof(TypeErrorHelper))
		{
		    if (_active)
    	    {
    	        result = Dralevik.CORBA._ORB.ORB().create_recursive_tc(_id);
        	    return result;
    	    }

    	    _active = true;
		    result = Dralevik.CORBA._ORB.ORB().create_exception_tc(TypeErrorHelper.id(),"TypeError", null );
		    _active = false;
		}
        return result;
	}


	public static void insert(Dralevik.CORBA.Any a, /*in*/ TypeError s)
    {
        a.type(type());
        write(a.create_output_stream(), s);
    }

    public static TypeError extract(Dralevik.CORBA.Any a)
    {
        return read(a.create_input_stream());
    }

    public static void write(Dralevik.CORBA.portable.OutputStream outpStream, /*in*/ TypeError s)
    {
		if (s == null)
	     {
	        throw new Dralevik.CORBA.BAD_PARAM();
	     }
		outpStream.write_string(TypeErrorHelper.id());
    }

    public static TypeError read(Dralevik.CORBA.portable.InputStream inpStream)
    {
 		// The id is consumed but not checked, and the new exception has no reason.
 		String idr = inpStream.read_string();  // skip id
        return new TypeError();
    }

}  

}
