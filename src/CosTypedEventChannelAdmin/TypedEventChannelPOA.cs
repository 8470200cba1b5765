/*
 * Server-side skeleton for a typed event channel. _invoke maps the operation names for_consumers,
 * for_suppliers and destroy to virtual methods and writes their results into a normal reply. None
 * of the three cases catches a user exception, so there is no exception reply path, and anything
 * thrown propagates out of _invoke. The defaults return null or do nothing until a subclass or the
 * tie overrides them.
 */
using Dralevik.CORBA;
using Dralevik.CosEventChannelAdmin;
namespace Dralevik.CosTypedEventChannelAdmin
{
  public abstract class TypedEventChannelPOA : Dralevik.PortableServer.Servant,  TypedEventChannelOperations, Dralevik.CORBA.portable.InvokeHandler

  {
    public override string[] _all_interfaces(Dralevik.PortableServer.POA poa, byte[] objectId) {
	return ids;
    }

    public TypedEventChannel _this() 
    {
      return TypedEventChannelHelper.narrow(base._this_object());
    }

    public TypedEventChannel _this(Dralevik.CORBA.ORB orb) 
    {
      return TypedEventChannelHelper.narrow(base._this_object(orb));
    }
  
    /// <summary>
    /// The admin objects returned here are written as typed references, so a subclass hands back
    /// object references, not servants.
    /// </summary>
    public virtual TypedConsumerAdmin for_consumers() 
    {
      return null;
    }

    public virtual TypedSupplierAdmin for_suppliers() 
    {
      return null;
    }

    public virtual void destroy() 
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
      case "for_consumers":
      {
	  TypedConsumerAdmin __ret = for_consumers();
	  _out = resh.createReply();
	  TypedConsumerAdminHelper.write(_out,__ret);
	  break;
      }
      case "for_suppliers":
      {
	  TypedSupplierAdmin __ret = for_suppliers();
	  _out = resh.createReply();
	  TypedSupplierAdminHelper.write(_out,__ret);
	  break;
      }
      case "destroy":
      {
	  destroy();
	  // destroy has no result, but a reply is still created so the caller receives an empty normal
	  // reply.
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
    /// Only the typed channel id is listed here; unlike the admin skeletons, no base interface id
    /// is reported.
    /// </summary>
    private string[] ids = {
	"IDL:omg.org/CosTypedEventChannelAdmin/TypedEventChannel:1.0",
    };


  } // class TypedEventChannelPOA
} // namespace Dralevik.CosTypedEventChannelAdmin
