/*
 * Client-side stub for a remote typed push consumer, with the same request, invoke and decode
 * pattern as the pull supplier stub. It resends on RemarshalException and releases the reply in
 * finally. push is the only operation that sends an argument, and the only one that maps a
 * Disconnected user exception back to its own type; any other application exception id becomes
 * MARSHAL.
 */
using System;
using Dralevik.CORBA;
using Dralevik.CosEventComm;
namespace Dralevik.CosTypedEventComm
{
  public class _TypedPushConsumerStub : Dralevik.CORBA.portable.ObjectImpl,  TypedPushConsumer, TypedPushConsumerOperations, Dralevik.CosEventComm.PushConsumer, Dralevik.CosEventComm.PushConsumerOperations, Dralevik.CORBA.Object, Dralevik.CORBA.portable.IDLEntity

  {
    /// <summary>
    /// Typed interface id first, then the plain PushConsumer id it extends; _ids returns this
    /// array.
    /// </summary>
    private string[] ids = {
	"IDL:omg.org/CosTypedEventComm/TypedPushConsumer:1.0",
	"IDL:omg.org/CosEventComm/PushConsumer:1.0",
    };
    public override string[] _ids() {
	return ids;
    }

    public Dralevik.CORBA.Object get_typed_consumer()
      {
        // Kept outside the loop so finally can release it; it is still null if _invoke throws
        // first.
        Dralevik.CORBA.portable.InputStream _input = null;
      try 
	{ 
	    // Repeats only on RemarshalException; a return or any other throw ends the loop.
	    while(true) {
		try 
		  { 
		    Dralevik.CORBA.portable.OutputStream _output = _request("get_typed_consumer", true);
		    _input = _invoke(_output);
		    return _input.read_Object();
		  }
	      catch(Dralevik.CORBA.portable.RemarshalException) 
		{ 
		  continue;
		}
	      catch(Dralevik.CORBA.portable.ApplicationException ex) 
		{ 
		  string _id = ex.getId();
		  // get_typed_consumer declares no user exceptions, so any application exception id is
		  // reported as MARSHAL.
		  throw new Dralevik.CORBA.MARSHAL(_id);
		}
	    }
	  }
      finally 
	{ 
	    _releaseReply(_input);
	}
      } // get_typed_consumer

    public void push(Any a_data)
      {
        Dralevik.CORBA.portable.InputStream _input = null;
      try 
	{ 
	    while(true) {
		try 
		  { 
		    Dralevik.CORBA.portable.OutputStream _output = _request("push", true);
		    // The argument is written into the new request before invoking; on a remarshal the
		    // request, argument included, is rebuilt from scratch.
		    _output.write_any(a_data);
		    _input = _invoke(_output);
		    return;
		  }
	      catch(Dralevik.CORBA.portable.RemarshalException) 
		{ 
		  continue;
		}
	      catch(Dralevik.CORBA.portable.ApplicationException ex) 
		{ 
		  string _id = ex.getId();
		  // A Disconnected reply is decoded and rethrown as Disconnected, so callers can catch it
		  // by type.
		  if (_id == "IDL:omg.org/CosEventComm/Disconnected:1.0") {
		    throw Dralevik.CosEventComm.DisconnectedHelper.read(ex.getInputStream());
		  } else
		    throw new Dralevik.CORBA.MARSHAL(_id);
		}
	    }
	  }
      finally 
	{ 
	    _releaseReply(_input);
	}
      } // push

    public void disconnect_push_consumer()
      {
        Dralevik.CORBA.portable.InputStream _input = null;
      try 
	{ 
	    while(true) {
		try 
		  { 
		    // A response is still requested, so the call blocks until the server replies.
		    Dralevik.CORBA.portable.OutputStream _output = _request("disconnect_push_consumer", true);
		    _input = _invoke(_output);
		    return;
		  }
	      catch(Dralevik.CORBA.portable.RemarshalException) 
		{ 
		  continue;
		}
	      catch(Dralevik.CORBA.portable.ApplicationException ex) 
		{ 
		  string _id = ex.getId();
		  // disconnect_push_consumer declares no user exceptions, so every application exception
		  // id becomes MARSHAL.
		  throw new Dralevik.CORBA.MARSHAL(_id);
		}
	    }
	  }
      finally 
	{ 
	    _releaseReply(_input);
	}
      } // disconnect_push_consumer

  } // class _TypedPushConsumerStub
} // namespace Dralevik.CosTypedEventComm
