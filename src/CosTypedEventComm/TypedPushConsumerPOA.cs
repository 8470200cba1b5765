/*
 * Server-side skeleton for a typed push consumer. _invoke dispatches get_typed_consumer, push and
 * disconnect_push_consumer to virtual methods. It decodes the pushed Any from the request and
 * encodes either the result or a Disconnected exception into the reply. The defaults return null
 * or ignore the call until overridden. _all_interfaces reports the typed id and the plain
 * PushConsumer id, so the servant also answers as a plain push consumer.
 */
using System;
using Dralevik.CORBA;
using Dralevik.CosEventComm;
namespace Dralevik.CosTypedEventComm
{
  public abstract class TypedPushConsumerPOA : Dralevik.PortableServer.Servant,  TypedPushConsumerOperations, Dralevik.CosEventComm.PushConsumerOperations, Dralevik.CORBA.portable.InvokeHandler

  {
    public override string[] _all_interfaces(Dralevik.PortableServer.POA poa, byte[] objectId) {
	return ids;
    }

    public TypedPushConsumer _this() 
    {
      return TypedPushConsumerHelper.narrow(base._this_object());
    }

    public TypedPushConsumer _this(Dralevik.CORBA.ORB orb) 
    {
      return TypedPushConsumerHelper.narrow(base._this_object(orb));
    }

    public virtual Dralevik.CORBA.Object get_typed_consumer() 
    {
      return null;
    }

    public virtual void push(Any a_data) 
    {
      // If impl does not override this, do nothing.
      return;
    }

    public virtual void disconnect_push_consumer() 
    {
      // If impl does not override this, do nothing.
      return;
    }

    // This is the skeleton interface.
    public  Dralevik.CORBA.portable.OutputStream _invoke(
                 string method, 
		 Dralevik.CORBA.portable.InputStream ins, 
		 Dralevik.CORBA.portable.ResponseHandler resh)
    {
      Dralevik.CORBA.portable.OutputStream _out = null;

	switch (method) {
      case "get_typed_consumer":
      {
	  // The result is written with write_Object directly because the operation returns an untyped
	  // object reference, so no interface helper applies.
	  Dralevik.CORBA.Object __result = get_typed_consumer();
	  _out = resh.createReply();
	  _out.write_Object(__result);
	  break;
      }
      case "push":
      {
	// Only push declares a user exception; a Disconnected thrown by the implementation becomes an
	// exception reply encoded by DisconnectedHelper.
	try {
	  Any a_data = ins.read_any();
	  push(a_data);
	  // The reply is created after push returns, so a Disconnected thrown inside push produces
	  // only the exception reply.
	  _out = resh.createReply();
	}
	catch(Disconnected a_Disconnected)
	{
	  _out = resh.createExceptionReply();
	  DisconnectedHelper.write(_out,a_Disconnected);
	}
	  break;
      }
      case "disconnect_push_consumer":
      {
	  disconnect_push_consumer();
	  // Disconnection has no result, but an empty normal reply is still created for the caller.
	  _out = resh.createReply();
	  break;
      }
      default:
	// Unknown operation names raise BAD_OPERATION.
	throw new Dralevik.CORBA.BAD_OPERATION();
	}
      return _out; 
    } // _invoke
  
    /// <summary>
    /// Typed interface id first, then the plain PushConsumer id it extends.
    /// </summary>
    private string[] ids = {
	"IDL:omg.org/CosTypedEventComm/TypedPushConsumer:1.0",
	"IDL:omg.org/CosEventComm/PushConsumer:1.0",
    };


  } // class TypedPushConsumerPOA
} // namespace Dralevik.CosTypedEventComm
