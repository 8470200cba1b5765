/*
 * Client proxy for a remote Policy. policy_type, copy and destroy each marshal a request named
 * after the operation, invoke it through the ObjectImpl base and decode the reply with
 * PolicyTypeHelper or PolicyHelper. Requests are resent after a RemarshalException. A user
 * exception reply is raised as MARSHAL with its id, and the reply stream is released after every
 * attempt.
 */
using System;
using Dralevik.CORBA.portable;

#pragma warning disable 1591
namespace Dralevik.CORBA
{
 public class _PolicyStub:Dralevik.CORBA.portable.ObjectImpl, Dralevik.CORBA.Policy
 {
  public override String[] _ids()
  {
   return __ids;
  }

  #region Policy Members

  public uint policy_type
  {
   get
   {
    Dralevik.CORBA.portable.InputStream _input = null;
    try
    {
     // Assigned only on the path that breaks out of the loop, so the return below always sees a
     // decoded value.
     uint _ret;
     while (true)
     {
      Dralevik.CORBA.portable.OutputStream _output = null;
      try
      {
       _output = this._request("_get_policy_type", true);

       _input = this._invoke(_output);

       _ret = Dralevik.CORBA.PolicyTypeHelper.read(_input);
       break;
      }
      catch (Dralevik.CORBA.portable.ApplicationException _ex)
      {
       String _id = _ex.getId();
       throw new MARSHAL(_id);
      }
      catch (RemarshalException _rx)
      {}
      finally
      {
       this._releaseReply(_input);
      }
     }

     return _ret;
    }
    catch (SystemException _ex)
    {
     // Rethrows system exceptions as they are, keeping the original stack.
     throw;
    }
   }
  }

  public Policy copy()
  {
   Dralevik.CORBA.portable.InputStream _input = null;
   try
   {
    Dralevik.CORBA.Policy _ret;
    while (true)
    {
     Dralevik.CORBA.portable.OutputStream _output = null;
     try
     {
      _output = this._request("copy", true);

      _input = this._invoke(_output);

      // PolicyHelper narrows the returned reference, which can yield a new _PolicyStub for an
      // object other than this one.
      _ret = Dralevik.CORBA.PolicyHelper.read(_input);
      break;
     }
     catch (Dralevik.CORBA.portable.ApplicationException _ex)
     {
      String _id = _ex.getId();
      throw new MARSHAL(_id);
     }
     catch (RemarshalException _rx)
     {}
     finally
     {
      this._releaseReply(_input);
     }
    }

    return _ret;
   }
   catch (SystemException _ex)
   {
    throw;
   }
  }

  public void destroy()
  {
   Dralevik.CORBA.portable.InputStream _input = null;
   try
   {
    while (true)
    {
     Dralevik.CORBA.portable.OutputStream _output = null;
     try
     {
      // true requests a reply, so the call waits for the server even though there is no result to
      // decode.
      _output = this._request("destroy", true);

      _input = this._invoke(_output);

      return;
     }
     catch (Dralevik.CORBA.portable.ApplicationException _ex)
     {
      String _id = _ex.getId();
      throw new MARSHAL(_id);
     }
     catch (RemarshalException _rx)
     {}
     finally
     {
      this._releaseReply(_input);
     }
    }
   }
   catch (SystemException _ex)
   {
    throw;
   }
  }

  #endregion

  private String[] __ids={
   "IDL:omg.org/CORBA/Policy:1.0"
  };
 } // class _PolicyStub
}
#pragma warning restore 1591
