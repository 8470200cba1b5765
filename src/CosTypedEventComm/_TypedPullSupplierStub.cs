/*
 * Client-side stub for a remote typed pull supplier. Each method builds a request through the
 * inherited ObjectImpl machinery, invokes it and decodes the reply. All four methods follow one
 * pattern. They resend the whole request on RemarshalException. They turn a recognised user
 * exception id into its exception type and any other id into MARSHAL. They release the reply
 * stream in finally. TypedPullSupplierHelper.narrow creates instances and gives them a delegate.
 */
using System;
using Dralevik.CORBA;
using Dralevik.CosEventComm;
namespace Dralevik.CosTypedEventComm
{
  public class _TypedPullSupplierStub : Dralevik.CORBA.portable.ObjectImpl,  TypedPullSupplier, TypedPullSupplierOperations, Dralevik.CosEventComm.PullSupplier, Dralevik.CosEventComm.PullSupplierOperations, Dralevik.CORBA.Object, Dralevik.CORBA.portable.IDLEntity

  {
    /// <summary>
    /// Typed interface id first, then the plain PullSupplier id this interface extends; _ids
    /// returns this array.
    /// </summary>
    private string[] ids = {
	"IDL:omg.org/CosTypedEventComm/TypedPullSupplier:1.0",
	"IDL:omg.org/CosEventComm/PullSupplier:1.0",
    };
    public override string[] _ids() {
	return ids;
    }

    public Dralevik.CORBA.Object get_typed_supplier()
      {
        // Declared outside the loop so the finally block can release it; it stays null if _invoke
        // throws before assigning it, and that null is what _releaseReply then receives.
        Dralevik.CORBA.portable.InputStream _input = null;
      try 
	{ 
	    // The loop exists only to resend: RemarshalException restarts with a fresh request, while
	    // a return or a throw ends it.
	    while(true) {
		try 
		  { 
		    // The true argument marks the request as expecting a response, which the read below
		    // depends on.
		    Dralevik.CORBA.portable.OutputStream _output = _request("get_typed_supplier", true);
		    _input = _invoke(_output);
		    return _input.read_Object();
		  }
	      catch(Dralevik.CORBA.portable.RemarshalException) 
		{ 
		  continue;
		}
	      catch(Dralevik.CORBA.portable.ApplicationException ex) 
		{ 
		  // get_typed_supplier declares no user exceptions, so any application exception id is
		  // reported as MARSHAL carrying that id.
		  string _id = ex.getId();
		  throw new Dralevik.CORBA.MARSHAL(_id);
		}
	    }
	  }
      finally 
	{ 
	    _releaseReply(_input);
	}
      } // get_typed_supplier

    public Any pull()
      {
        Dralevik.CORBA.portable.InputStream _input = null;
      try 
	{ 
	    while(true) {
		try 
		  { 
		    Dralevik.CORBA.portable.OutputStream _output = _request("pull", true);
		    _input = _invoke(_output);
		    return _input.read_any();
		  }
	      catch(Dralevik.CORBA.portable.RemarshalException) 
		{ 
		  continue;
		}
	      catch(Dralevik.CORBA.portable.ApplicationException ex) 
		{ 
		  string _id = ex.getId();
		  // Only Disconnected is recognised; it is decoded from the exception's stream and
		  // rethrown as the typed exception, and any other id becomes MARSHAL.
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
      } // pull

    public Any try_pull(out bool a_has_event)
      {
        Dralevik.CORBA.portable.InputStream _input = null;
      try 
	{ 
	    while(true) {
		try 
		  { 
		    Dralevik.CORBA.portable.OutputStream _output = _request("try_pull", true);
		    _input = _invoke(_output);
		    // The return value is read before the out flag, and this order must match the order in
		    // which the server writes them.
		    Any _result = _input.read_any();
		    // a_has_event is assigned only on this successful path; every other path ends in a
		    // throw, which satisfies the out rule.
		    a_has_event = _input.read_boolean();
		    return _result;
		  }
	      catch(Dralevik.CORBA.portable.RemarshalException) 
		{ 
		  continue;
		}
	      catch(Dralevik.CORBA.portable.ApplicationException ex) 
		{ 
		  string _id = ex.getId();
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
      } // try_pull

    public void disconnect_pull_supplier()
      {
        Dralevik.CORBA.portable.InputStream _input = null;
      try 
	{ 
	    while(true) {
		try 
		  { 
		    // Even with no result, the call waits for a reply, so a server-side failure still
		    // reaches the caller.
		    Dralevik.CORBA.portable.OutputStream _output = _request("disconnect_pull_supplier", true);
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
		  // disconnect_pull_supplier declares no user exceptions, so every application exception
		  // id becomes MARSHAL.
		  throw new Dralevik.CORBA.MARSHAL(_id);
		}
	    }
	  }
      finally 
	{ 
	    _releaseReply(_input);
	}
      } // disconnect_pull_supplier

  } // class _TypedPullSupplierStub
} // namespace Dralevik.CosTypedEventComm
