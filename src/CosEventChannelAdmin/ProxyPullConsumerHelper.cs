/*
 * Marshals ProxyPullConsumer references and narrows generic CORBA objects to that interface. write
 * puts the reference on the stream as a plain object; read takes one off and narrows it, so a
 * non-null reference that fails the ProxyPullConsumer id check makes read throw BAD_PARAM. type
 * caches an interface TypeCode built from the id and name.
 */
namespace Dralevik.CosEventChannelAdmin
{

using System;

public class ProxyPullConsumerHelper 
{
	private static String  _id = "IDL:omg.org/CosEventChannelAdmin/ProxyPullConsumer:1.0";

	public static String id()
	{
		return _id;
	}

	private static Dralevik.CORBA.TypeCode _typeCode = null;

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
		return Dralevik.CORBA._ORB.ORB().create_interface_tc(ProxyPullConsumerHelper.id( ), "ProxyPullConsumer");
	}


	public static void insert(Dralevik.CORBA.Any a, /*in*/ ProxyPullConsumer s)
    {
        a.type(type());
        write(a.create_output_stream(), s);
    }

    public static ProxyPullConsumer extract(Dralevik.CORBA.Any a)
    {
        return read(a.create_input_stream());
    }

    public static void write(Dralevik.CORBA.portable.OutputStream outpStream, /*in*/ ProxyPullConsumer s)
    {
        outpStream.write_Object(s);
    }

    public static ProxyPullConsumer read(Dralevik.CORBA.portable.InputStream inpStream)
    {
        return narrow(inpStream.read_Object());
    }
	
    /// <summary>
    /// Checks run from cheapest to costliest: null, then a local instance of the interface, then an
    /// _is_a query on the object.
    /// </summary>
    public static ProxyPullConsumer narrow(Dralevik.CORBA.Object obj)
    {
        if (obj == null)
        {
			return null;
        }
        else if(obj is ProxyPullConsumer)
        {
            return (ProxyPullConsumer) obj;
        }
		else if(obj._is_a(id()))
		{
			_ProxyPullConsumerStub stub;
			stub = new _ProxyPullConsumerStub();
			stub._set_delegate(((Dralevik.CORBA.portable.ObjectImpl) obj)._get_delegate());
			return stub;
		}
        else
        {
           throw new Dralevik.CORBA.BAD_PARAM("Narrow failed");
        }	
    }
  
}  

}
