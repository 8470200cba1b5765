/*
 * Server-side skeleton for the typed consumer admin. The POA hands each incoming request to
 * _invoke with its operation name. _invoke unmarshals any string argument, calls the matching
 * virtual method, and marshals either the result or a declared user exception into the reply. The
 * four operations are virtual and return null by default, so a subclass or the tie overrides only
 * what it serves. _all_interfaces reports both the typed id and the plain ConsumerAdmin id, so the
 * object answers as either interface.
 */
using Dralevik.CORBA;
using Dralevik.CosEventChannelAdmin;
namespace Dralevik.CosTypedEventChannelAdmin
{
  public abstract class TypedConsumerAdminPOA : Dralevik.PortableServer.Servant,  TypedConsumerAdminOperations, Dralevik.CosEventChannelAdmin.ConsumerAdminOperations, Dralevik.CORBA.portable.InvokeHandler

  {
    /// <summary>
    /// Returns the same ids array whatever POA and object id are passed, so every object served by
    /// this servant reports the same two interfaces.
    /// </summary>
    public override string[] _all_interfaces(Dralevik.PortableServer.POA poa, byte[] objectId) {
	return ids;
    }

    /// <summary>
    /// Obtains an object reference for this servant through the base class and narrows it to the
    /// typed interface; the overload below does the same against a given ORB.
    /// </summary>
    public TypedConsumerAdmin _this() 
    {
      return TypedConsumerAdminHelper.narrow(base._this_object());
    }

    public TypedConsumerAdmin _this(Dralevik.CORBA.ORB orb) 
    {
      return TypedConsumerAdminHelper.narrow(base._this_object(orb));
    }
  
    public virtual TypedProxyPullSupplier obtain_typed_pull_supplier(string a_supported_interface) 
    {
      return null;
    }

    public virtual ProxyPushSupplier obtain_typed_push_supplier(string a_uses_interface) 
    {
      return null;
    }

    public virtual ProxyPushSupplier obtain_push_supplier() 
    {
      return null;
    }

    public virtual ProxyPullSupplier obtain_pull_supplier() 
    {
      return null;
    }

    // This is the skeleton interface.
    public  Dralevik.CORBA.portable.OutputStream _invoke(
                 string method, 
		 Dralevik.CORBA.portable.InputStream ins, 
		 Dralevik.CORBA.portable.ResponseHandler resh)
    {
      // Every matching case assigns a reply stream before breaking, and an unknown name throws
      // instead, so a null is never returned.
      Dralevik.CORBA.portable.OutputStream _out = null;

	switch (method) {
      case "obtain_typed_pull_supplier":
      {
	// Only InterfaceNotSupported is turned into an exception reply here; any other exception from
	// reading the argument or from the method leaves _invoke unhandled.
	try {
	  string  a_supported_interface = KeyHelper.read(ins);
	  TypedProxyPullSupplier __ret = obtain_typed_pull_supplier(a_supported_interface);
	  // The reply is created only after the method returns, so a thrown user exception never
	  // leaves a half-written normal reply.
	  _out = resh.createReply();
	  TypedProxyPullSupplierHelper.write(_out,__ret);
	}
	catch(InterfaceNotSupported a_InterfaceNotSupported)
	{
	  // The exception reply carries the caught exception, encoded by its helper, so the caller can
	  // rebuild the same exception type.
	  _out = resh.createExceptionReply();
	  InterfaceNotSupportedHelper.write(_out, a_InterfaceNotSupported);
	}
	  break;
      }
      case "obtain_typed_push_supplier":
      {
	try {
	  string  a_uses_interface = KeyHelper.read(ins);
	  Dralevik.CosEventChannelAdmin.ProxyPushSupplier __ret = obtain_typed_push_supplier(a_uses_interface);
	  _out = resh.createReply();
	  Dralevik.CosEventChannelAdmin.ProxyPushSupplierHelper.write(_out,__ret);
	}
	catch(NoSuchImplementation a_NoSuchImplementation)
	{
	  _out = resh.createExceptionReply();
	  NoSuchImplementationHelper.write(_out, a_NoSuchImplementation);
	}
	  break;
      }
      case "obtain_push_supplier":
      {
	  // The untyped operations read no arguments and declare no user exceptions, so they go
	  // straight to a normal reply.
	  Dralevik.CosEventChannelAdmin.ProxyPushSupplier __ret = obtain_push_supplier();
	  _out = resh.createReply();
	  Dralevik.CosEventChannelAdmin.ProxyPushSupplierHelper.write(_out,__ret);
	  break;
      }
      case "obtain_pull_supplier":
      {
	  Dralevik.CosEventChannelAdmin.ProxyPullSupplier __ret = obtain_pull_supplier();
	  _out = resh.createReply();
	  Dralevik.CosEventChannelAdmin.ProxyPullSupplierHelper.write(_out,__ret);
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
    /// ConsumerAdmin interface it extends.
    /// </summary>
    private string[] ids = {
	"IDL:omg.org/CosTypedEventChannelAdmin/TypedConsumerAdmin:1.0",
	"IDL:omg.org/CosEventChannelAdmin/ConsumerAdmin:1.0",
    };


  } // class TypedConsumerAdminPOA
} // namespace Dralevik.CosTypedEventChannelAdmin
