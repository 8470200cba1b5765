/*
 * Server-side skeleton for the typed supplier admin. _invoke dispatches requests by operation
 * name, reads a string argument where there is one, calls the matching virtual method, and writes
 * the result or a declared user exception into the reply. The four operations return null by
 * default until a subclass or the tie overrides them. _all_interfaces reports the typed id and the
 * plain SupplierAdmin id, so the object also answers as a plain supplier admin.
 */
using Dralevik.CORBA;
using Dralevik.CosEventChannelAdmin;
namespace Dralevik.CosTypedEventChannelAdmin
{
  public abstract class TypedSupplierAdminPOA : Dralevik.PortableServer.Servant,  TypedSupplierAdminOperations, Dralevik.CosEventChannelAdmin.SupplierAdminOperations, Dralevik.CORBA.portable.InvokeHandler

  {
    /// <summary>
    /// The same ids array is returned regardless of the POA or object id passed.
    /// </summary>
    public override string[] _all_interfaces(Dralevik.PortableServer.POA poa, byte[] objectId) {
	return ids;
    }

    /// <summary>
    /// Obtains a reference for this servant through the base class and narrows it to the typed
    /// interface; the overload below does the same against a given ORB.
    /// </summary>
    public TypedSupplierAdmin _this() 
    {
      return TypedSupplierAdminHelper.narrow(base._this_object());
    }

    public TypedSupplierAdmin _this(Dralevik.CORBA.ORB orb) 
    {
      return TypedSupplierAdminHelper.narrow(base._this_object(orb));
    }
  
    public virtual TypedProxyPushConsumer obtain_typed_push_consumer(string a_supported_interface) 
    {
      return null;
    }

    public virtual ProxyPullConsumer obtain_typed_pull_consumer(string a_uses_interface) 
    {
      return null;
    }

    public virtual ProxyPushConsumer obtain_push_consumer() 
    {
      return null;
    }

    public virtual ProxyPullConsumer obtain_pull_consumer() 
    {
      return null;
    }

    // This is the skeleton interface.
    public  Dralevik.CORBA.portable.OutputStream _invoke(
                 string method, 
		 Dralevik.CORBA.portable.InputStream ins, 
		 Dralevik.CORBA.portable.ResponseHandler resh)
    {
      // Every matching case assigns a reply stream, and unknown names throw, so a null is never
      // returned.
      Dralevik.CORBA.portable.OutputStream _out = null;

	switch (method) {
      case "obtain_typed_push_consumer":
      {
	// Only InterfaceNotSupported becomes an exception reply here; any other exception propagates
	// out of _invoke.
	try {
	  string  a_supported_interface = KeyHelper.read(ins);
	  TypedProxyPushConsumer __ret = obtain_typed_push_consumer(a_supported_interface);
	  // The reply is created only after the method returns, so a thrown user exception yields only
	  // the exception reply.
	  _out = resh.createReply();
	  TypedProxyPushConsumerHelper.write(_out,__ret);
	}
	catch(InterfaceNotSupported a_InterfaceNotSupported)
	{
	  _out = resh.createExceptionReply();
	  InterfaceNotSupportedHelper.write(_out, a_InterfaceNotSupported);
	}
	  break;
      }
      case "obtain_typed_pull_consumer":
      {
	try {
	  string  a_uses_interface = KeyHelper.read(ins);
	  Dralevik.CosEventChannelAdmin.ProxyPullConsumer __ret = obtain_typed_pull_consumer(a_uses_interface);
	  _out = resh.createReply();
	  Dralevik.CosEventChannelAdmin.ProxyPullConsumerHelper.write(_out,__ret);
	}
	catch(NoSuchImplementation a_NoSuchImplementation)
	{
	  _out = resh.createExceptionReply();
	  NoSuchImplementationHelper.write(_out, a_NoSuchImplementation);
	}
	  break;
      }
      case "obtain_push_consumer":
      {
	  // The untyped operations take no arguments and declare no user exceptions, so they always
	  // produce a normal reply.
	  Dralevik.CosEventChannelAdmin.ProxyPushConsumer __ret = obtain_push_consumer();
	  _out = resh.createReply();
	  Dralevik.CosEventChannelAdmin.ProxyPushConsumerHelper.write(_out,__ret);
	  break;
      }
      case "obtain_pull_consumer":
      {
	  Dralevik.CosEventChannelAdmin.ProxyPullConsumer __ret = obtain_pull_consumer();
	  _out = resh.createReply();
	  Dralevik.CosEventChannelAdmin.ProxyPullConsumerHelper.write(_out,__ret);
	  break;
      }
      default:
	// An operation name outside the four cases is rejected with BAD_OPERATION.
	throw new Dralevik.CORBA.BAD_OPERATION();
	}
      return _out; 
    } // _invoke
  
    /// <summary>
    /// Repository ids returned by _all_interfaces: the typed interface first, then the base
    /// SupplierAdmin interface it extends.
    /// </summary>
    private string[] ids = {
	"IDL:omg.org/CosTypedEventChannelAdmin/TypedSupplierAdmin:1.0",
	"IDL:omg.org/CosEventChannelAdmin/SupplierAdmin:1.0",
    };


  } // class TypedSupplierAdminPOA
} // namespace Dralevik.CosTypedEventChannelAdmin
