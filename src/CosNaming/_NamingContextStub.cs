/*
 * Client-side proxy for a remote naming context. Each operation writes its arguments into a
 * request from _request in declaration order, sends it with _invoke and reads any results from the
 * reply. Every method follows the same loop: it rebuilds the request whenever a RemarshalException
 * is caught and releases the reply stream in finally. Application exceptions are dispatched on
 * their repository id string. Ids an operation recognises are unmarshalled by the matching helper
 * and rethrown as typed exceptions, while any other id becomes MARSHAL. The set of recognised ids
 * differs per operation; bind and rebind, for example, do not map the same exceptions.
 */
namespace Dralevik.CosNaming
{

public class _NamingContextStub : Dralevik.CORBA.portable.ObjectImpl, CosNaming.NamingContext
{
  public override string[] _ids ()
  {
    return __ids;
  }
  /// <summary>
  /// Repository id list returned by _ids, holding only the NamingContext interface id.
  /// </summary>
  private string[] __ids = {
    "IDL:omg.org/CosNaming/NamingContext:1.0"};

  public void bind (CosNaming.NameComponent[] a_n, Dralevik.CORBA.Object a_obj)
  {
    // Declared outside the try so the finally block can release whatever reply was obtained; it
    // stays null when _invoke throws.
    Dralevik.CORBA.portable.InputStream _is = null;
    try {
      // Only a caught RemarshalException falls through to another pass, which starts over with a
      // fresh request rather than reusing the old _os.
      while (true) {
        try {
          Dralevik.CORBA.portable.OutputStream _os = _request ("bind", true);
          // The name sequence is written before the object reference, matching the parameter order
          // the server unmarshals.
          CosNaming.NameHelper.write (_os, a_n);
          _os.write_Object (a_obj);
          _is = _invoke (_os);
          return;
        }
        catch (Dralevik.CORBA.portable.RemarshalException) {}
        catch (Dralevik.CORBA.portable.ApplicationException _rx) {
          string _id = _rx.getId ();
          // Ids are compared by exact string equality. For an AlreadyBound reply, the first three
          // tests fail and the fourth matches, so AlreadyBoundHelper reads the exception body from
          // the reply stream and that typed exception propagates out after finally runs.
          if (_id == "IDL:omg.org/CosNaming/NamingContext/NotFound:1.0")
            throw CosNaming.NamingContextPackage.NotFoundHelper.read (_rx.getInputStream ());
          else if (_id == "IDL:omg.org/CosNaming/NamingContext/CannotProceed:1.0")
            throw CosNaming.NamingContextPackage.CannotProceedHelper.read (_rx.getInputStream ());
          else if (_id == "IDL:omg.org/CosNaming/NamingContext/InvalidName:1.0")
            throw CosNaming.NamingContextPackage.InvalidNameHelper.read (_rx.getInputStream ());
          else if (_id == "IDL:omg.org/CosNaming/NamingContext/AlreadyBound:1.0")
            throw CosNaming.NamingContextPackage.AlreadyBoundHelper.read (_rx.getInputStream ());
          else
            throw new Dralevik.CORBA.MARSHAL (_id);
        }
      }
    } finally {
      // Runs on success and on every thrown exception; after a typed exception _is is still null,
      // because _invoke threw before assigning it.
      _releaseReply (_is);
    }
  } // bind

  public void rebind (CosNaming.NameComponent[] a_n, Dralevik.CORBA.Object a_obj)
  {
    Dralevik.CORBA.portable.InputStream _is = null;
    try {
      while (true) {
        try {
          Dralevik.CORBA.portable.OutputStream _os = _request ("rebind", true);
          CosNaming.NameHelper.write (_os, a_n);
          _os.write_Object (a_obj);
          _is = _invoke (_os);
          return;
        }
        catch (Dralevik.CORBA.portable.RemarshalException) {}
        catch (Dralevik.CORBA.portable.ApplicationException _rx) {

          string _id = _rx.getId ();
          // Unlike bind, this list has no AlreadyBound test, so an AlreadyBound id arriving here
          // ends in the MARSHAL branch.
          if (_id == "IDL:omg.org/CosNaming/NamingContext/NotFound:1.0")
            throw CosNaming.NamingContextPackage.NotFoundHelper.read (_rx.getInputStream ());
          else if (_id == "IDL:omg.org/CosNaming/NamingContext/CannotProceed:1.0")
            throw CosNaming.NamingContextPackage.CannotProceedHelper.read (_rx.getInputStream ());
          else if (_id == "IDL:omg.org/CosNaming/NamingContext/InvalidName:1.0")
            throw CosNaming.NamingContextPackage.InvalidNameHelper.read (_rx.getInputStream ());
          else
            throw new Dralevik.CORBA.MARSHAL (_id);
        }
      }
    } finally {
      _releaseReply (_is);
    }
  } // rebind

  public void bind_context (CosNaming.NameComponent[] a_n, CosNaming.NamingContext a_nc)
  {
    Dralevik.CORBA.portable.InputStream _is = null;
    try {
      while (true) {
        try {
          Dralevik.CORBA.portable.OutputStream _os = _request ("bind_context", true);
          CosNaming.NameHelper.write (_os, a_n);
          // The context argument is marshalled through NamingContextHelper rather than
          // write_Object, unlike the object argument in bind and rebind.
          CosNaming.NamingContextHelper.write (_os, a_nc);
          _is = _invoke (_os);
          return;
        }
        catch (Dralevik.CORBA.portable.RemarshalException) {}
        catch (Dralevik.CORBA.portable.ApplicationException _rx) {
          string _id = _rx.getId ();
          if (_id == "IDL:omg.org/CosNaming/NamingContext/NotFound:1.0")
            throw CosNaming.NamingContextPackage.NotFoundHelper.read (_rx.getInputStream ());
          else if (_id == "IDL:omg.org/CosNaming/NamingContext/CannotProceed:1.0")
            throw CosNaming.NamingContextPackage.CannotProceedHelper.read (_rx.getInputStream ());
          else if (_id == "IDL:omg.org/CosNaming/NamingContext/InvalidName:1.0")
            throw CosNaming.NamingContextPackage.InvalidNameHelper.read (_rx.getInputStream ());
          else if (_id == "IDL:omg.org/CosNaming/NamingContext/AlreadyBound:1.0")
            throw CosNaming.NamingContextPackage.AlreadyBoundHelper.read (_rx.getInputStream ());
          else
            throw new Dralevik.CORBA.MARSHAL (_id);
        }
      }
    } finally {
      _releaseReply (_is);
    }
  } // bind_context

  public void rebind_context (CosNaming.NameComponent[] a_n, CosNaming.NamingContext a_nc)
  {
    Dralevik.CORBA.portable.InputStream _is = null;
    try {
      while (true) {
        try {
          Dralevik.CORBA.portable.OutputStream _os = _request ("rebind_context", true);
          CosNaming.NameHelper.write (_os, a_n);
          CosNaming.NamingContextHelper.write (_os, a_nc);
          _is = _invoke (_os);
          return;
        }
        catch (Dralevik.CORBA.portable.RemarshalException) {}
        catch (Dralevik.CORBA.portable.ApplicationException _rx) {
          string _id = _rx.getId ();
          // Same mapping as rebind: NotFound, CannotProceed and InvalidName become typed
          // exceptions, and AlreadyBound is not recognised, so it becomes MARSHAL.
          if (_id == "IDL:omg.org/CosNaming/NamingContext/NotFound:1.0")
            throw CosNaming.NamingContextPackage.NotFoundHelper.read (_rx.getInputStream ());
          else if (_id == "IDL:omg.org/CosNaming/NamingContext/CannotProceed:1.0")
            throw CosNaming.NamingContextPackage.CannotProceedHelper.read (_rx.getInputStream ());
          else if (_id == "IDL:omg.org/CosNaming/NamingContext/InvalidName:1.0")
            throw CosNaming.NamingContextPackage.InvalidNameHelper.read (_rx.getInputStream ());
          else
            throw new Dralevik.CORBA.MARSHAL (_id);
        }
      }
    } finally {
      _releaseReply (_is);
    }
  } // rebind_context

  public Dralevik.CORBA.Object resolve (CosNaming.NameComponent[] a_n)
  {
    Dralevik.CORBA.portable.InputStream _is = null;
    try {
      while (true) {
        try {
          Dralevik.CORBA.portable.OutputStream _os = _request ("resolve", true);
          CosNaming.NameHelper.write (_os, a_n);
          _is = _invoke (_os);
          // The resolved reference is the whole reply body, read with read_Object and returned
          // directly.
          return _is.read_Object ();
        }
        catch (Dralevik.CORBA.portable.RemarshalException) {}
        catch (Dralevik.CORBA.portable.ApplicationException _rx) {
          string _id = _rx.getId ();
          if (_id == "IDL:omg.org/CosNaming/NamingContext/NotFound:1.0")
            throw CosNaming.NamingContextPackage.NotFoundHelper.read (_rx.getInputStream ());
          else if (_id == "IDL:omg.org/CosNaming/NamingContext/CannotProceed:1.0")
            throw CosNaming.NamingContextPackage.CannotProceedHelper.read (_rx.getInputStream ());
          else if (_id == "IDL:omg.org/CosNaming/NamingContext/InvalidName:1.0")
            throw CosNaming.NamingContextPackage.InvalidNameHelper.read (_rx.getInputStream ());
          else
            throw new Dralevik.CORBA.MARSHAL (_id);
        }
      }
    } finally {
      _releaseReply (_is);
    }
  } // resolve

  public void unbind (CosNaming.NameComponent[] a_n)
  {
    Dralevik.CORBA.portable.InputStream _is = null;
    try {
      while (true) {
        try {
          Dralevik.CORBA.portable.OutputStream _os = _request ("unbind", true);
          // Only the name is sent; unbind carries no object argument and reads nothing back from
          // the reply.
          CosNaming.NameHelper.write (_os, a_n);
          _is = _invoke (_os);
          return;
        }
        catch (Dralevik.CORBA.portable.RemarshalException) {}
        catch (Dralevik.CORBA.portable.ApplicationException _rx) {
          string _id = _rx.getId ();
          if (_id == "IDL:omg.org/CosNaming/NamingContext/NotFound:1.0")
            throw CosNaming.NamingContextPackage.NotFoundHelper.read (_rx.getInputStream ());
          else if (_id == "IDL:omg.org/CosNaming/NamingContext/CannotProceed:1.0")
            throw CosNaming.NamingContextPackage.CannotProceedHelper.read (_rx.getInputStream ());
          else if (_id == "IDL:omg.org/CosNaming/NamingContext/InvalidName:1.0")
            throw CosNaming.NamingContextPackage.InvalidNameHelper.read (_rx.getInputStream ());
          else
            throw new Dralevik.CORBA.MARSHAL (_id);
        }
      }
    } finally {
      _releaseReply (_is);
    }
  } // unbind

  public CosNaming.NamingContext new_context ()
  {
    Dralevik.CORBA.portable.InputStream _is = null;
    try {
      while (true) {
        try {
          Dralevik.CORBA.portable.OutputStream _os = _request ("new_context", true);
          _is = _invoke (_os);
          // new_context sends no arguments, so the request carries only the operation name and the
          // reply holds one context reference.
          return CosNaming.NamingContextHelper.read (_is);
        }
        catch (Dralevik.CORBA.portable.RemarshalException) {}
        catch (Dralevik.CORBA.portable.ApplicationException _rx) {
          string _id = _rx.getId ();
          // No user exceptions are mapped here, so any application exception id becomes MARSHAL.
          throw new Dralevik.CORBA.MARSHAL (_id);
        }
      }
    } finally {
      _releaseReply (_is);
    }
  } // new_context

  public CosNaming.NamingContext bind_new_context (CosNaming.NameComponent[] a_n)
  {
    Dralevik.CORBA.portable.InputStream _is = null;
    try {
      while (true) {
        try {
          Dralevik.CORBA.portable.OutputStream _os = _request ("bind_new_context", true);
          CosNaming.NameHelper.write (_os, a_n);
          _is = _invoke (_os);
          // The reply carries the newly bound context reference, decoded by NamingContextHelper.
          return CosNaming.NamingContextHelper.read (_is);
        }
        catch (Dralevik.CORBA.portable.RemarshalException) {}
        catch (Dralevik.CORBA.portable.ApplicationException _rx) {
          string _id = _rx.getId ();
          // AlreadyBound is tested second here, but because each id is compared exactly, the order
          // of the tests does not change which branch is taken.
          if (_id == "IDL:omg.org/CosNaming/NamingContext/NotFound:1.0")
            throw CosNaming.NamingContextPackage.NotFoundHelper.read (_rx.getInputStream ());
          else if (_id == "IDL:omg.org/CosNaming/NamingContext/AlreadyBound:1.0")
            throw CosNaming.NamingContextPackage.AlreadyBoundHelper.read (_rx.getInputStream ());
          else if (_id == "IDL:omg.org/CosNaming/NamingContext/CannotProceed:1.0")
            throw CosNaming.NamingContextPackage.CannotProceedHelper.read (_rx.getInputStream ());
          else if (_id == "IDL:omg.org/CosNaming/NamingContext/InvalidName:1.0")
            throw CosNaming.NamingContextPackage.InvalidNameHelper.read (_rx.getInputStream ());
          else
            throw new Dralevik.CORBA.MARSHAL (_id);
        }
      }
    } finally {
      _releaseReply (_is);
    }
  } // bind_new_context

  public void destroy ()
  {
    Dralevik.CORBA.portable.InputStream _is = null;
    try {
      while (true) {
        try {
          Dralevik.CORBA.portable.OutputStream _os = _request ("destroy", true);
          _is = _invoke (_os);
          return;
        }
        catch (Dralevik.CORBA.portable.RemarshalException) {}
        catch (Dralevik.CORBA.portable.ApplicationException _rx) {
          string _id = _rx.getId ();
          // NotEmpty is the only user exception this destroy maps; any other id, including
          // NotFound, becomes MARSHAL.
          if (_id == "IDL:omg.org/CosNaming/NamingContext/NotEmpty:1.0")
            throw CosNaming.NamingContextPackage.NotEmptyHelper.read (_rx.getInputStream ());
          else
            throw new Dralevik.CORBA.MARSHAL (_id);
        }
      }
    } finally {
      _releaseReply (_is);
    }
  } // destroy

  public void list (uint a_how_many, out CosNaming.Binding[] a_bl, out CosNaming.BindingIterator a_bi)
  {
    Dralevik.CORBA.portable.InputStream _is = null;
    try {
      while (true) {
        try {
          Dralevik.CORBA.portable.OutputStream _os = _request ("list", true);
          // a_how_many is the sole request argument, written as an unsigned 32-bit value.
          _os.write_ulong (a_how_many);
          _is = _invoke (_os);
          // Both out parameters come from the reply in order: the binding list first, then the
          // iterator reference. Swapping these reads would misparse the stream.
          a_bl = CosNaming.BindingListHelper.read (_is);
          a_bi = CosNaming.BindingIteratorHelper.read (_is);
          return;
        }
        catch (Dralevik.CORBA.portable.RemarshalException) {}
        catch (Dralevik.CORBA.portable.ApplicationException _rx) {
          string _id = _rx.getId ();
          // list maps no user exceptions, so every application exception id is reported as
          // MARSHAL.
          throw new Dralevik.CORBA.MARSHAL (_id);
        }
      }
    } finally {
      // Releases the reply after both out parameters were read, or null if _invoke threw before
      // returning a stream.
      _releaseReply (_is);
    }
  } // list

} // class _NamingContextStub

}
