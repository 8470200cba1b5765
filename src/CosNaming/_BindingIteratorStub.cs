/*
 * Client-side proxy for a remote binding iterator. Each method marshals its arguments into a
 * request built by _request, sends it with _invoke, and reads the reply in the same order the
 * server wrote it. All three methods share one pattern: they retry on RemarshalException, turn any
 * application exception into MARSHAL, and release the reply stream in finally.
 */
namespace Dralevik.CosNaming
{

public class _BindingIteratorStub : Dralevik.CORBA.portable.ObjectImpl, CosNaming.BindingIterator
{
  public override string[] _ids ()
  {
    return __ids;
  }
  /// <summary>
  /// Repository id list returned by _ids, holding the single BindingIterator interface id.
  /// </summary>
  private string[] __ids = {
    "IDL:omg.org/CosNaming/BindingIterator:1.0"};

  public bool next_one (out CosNaming.Binding a_b)
  {
    Dralevik.CORBA.portable.InputStream _is = null;
    try {
      // The loop runs again only when a RemarshalException is caught, and the next pass rebuilds
      // and resends the request from scratch; every other outcome returns or throws.
      while (true) {
        try {
          Dralevik.CORBA.portable.OutputStream _os = _request ("next_one", true);
          _is = _invoke (_os);
          // The reply holds the boolean result followed by the binding, so these two reads must
          // stay in this order.
          bool _result = _is.read_boolean ();
          a_b = CosNaming.BindingHelper.read (_is);
          return _result;
        }
        catch (Dralevik.CORBA.portable.RemarshalException) {}
        catch (Dralevik.CORBA.portable.ApplicationException _rx) {
          string _id = _rx.getId ();
          // No user exceptions are mapped for this operation, so any application exception becomes
          // MARSHAL carrying the reported id.
          throw new Dralevik.CORBA.MARSHAL (_id);
        }
      }
    } finally {
      // _is is still null if _invoke threw, so _releaseReply can be called with null here.
      _releaseReply (_is);
    }
  } // next_one

  public bool next_n (uint a_how_many, out CosNaming.Binding[] a_bl)
  {
    Dralevik.CORBA.portable.InputStream _is = null;
    try {
      while (true) {
        try {
          Dralevik.CORBA.portable.OutputStream _os = _request ("next_n", true);
          // a_how_many is the only request argument and is written as an unsigned 32-bit value;
          // for example, 10 goes out as a single ulong before the reply is awaited.
          _os.write_ulong (a_how_many);
          _is = _invoke (_os);
          bool _result = _is.read_boolean ();
          a_bl = CosNaming.BindingListHelper.read (_is);
          return _result;
        }
        catch (Dralevik.CORBA.portable.RemarshalException) {}
        catch (Dralevik.CORBA.portable.ApplicationException _rx) {
          string _id = _rx.getId ();
          throw new Dralevik.CORBA.MARSHAL (_id);
        }
      }
    } finally {
      _releaseReply (_is);
    }
  } // next_n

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
          throw new Dralevik.CORBA.MARSHAL (_id);
        }
      }
    } finally {
      _releaseReply (_is);
    }
  } // destroy

} // class _BindingIteratorStub

}
