/*
 * Serves incoming pull-supplier requests by name. _invoke matches the operation string, calls the
 * matching virtual method and writes its result into a reply created by the response handler. The
 * virtual methods here return default values and do nothing, so real behavior comes from overrides
 * such as those in TypedPullSupplierPOATie. _this narrows the servant's object reference through
 * TypedPullSupplierHelper.
 */
using System;
using Dralevik.CosEventComm;

namespace Dralevik.CosTypedEventComm {
public abstract class TypedPullSupplierPOA : Dralevik.PortableServer.Servant, TypedPullSupplierOperations, Dralevik.CosEventComm.PullSupplierOperations, Dralevik.CORBA.portable.InvokeHandler
{
	public TypedPullSupplier _this()
	{
		return TypedPullSupplierHelper.narrow(_this_object());
	}
	
	public TypedPullSupplier _this(Dralevik.CORBA.ORB orb)
	{
		return TypedPullSupplierHelper.narrow(_this_object(orb));
	}
	/// <summary>
	/// _all_interfaces returns this same array instance on every call, not a copy.
	/// </summary>
	private string[] ids = {"IDL:omg.org/CosTypedEventComm/TypedPullSupplier:1.0","IDL:omg.org/CosEventComm/PullSupplier:1.0"};

	// Type-specific CORBA::Object operations
	
    public override string[] _all_interfaces(Dralevik.PortableServer.POA poa, byte[] objectId)
 {
        return ids;
    }
	
    public virtual Dralevik.CORBA.Object get_typed_supplier()
{
return default(Dralevik.CORBA.Object);
}
    public virtual Dralevik.CORBA.Any pull()

{
return default(Dralevik.CORBA.Any);

}
    public virtual Dralevik.CORBA.Any try_pull(out bool a_has_event)

{a_has_event = default(bool);
return default(Dralevik.CORBA.Any);


}
    public virtual void disconnect_pull_supplier()

{


}

	
	public Dralevik.CORBA.portable.OutputStream _invoke(string method, Dralevik.CORBA.portable.InputStream ins, Dralevik.CORBA.portable.ResponseHandler resh)
	{
		Dralevik.CORBA.portable.OutputStream outp = null;
		while (true) // dummy loop to replace goto
		{
			if (method == "get_typed_supplier")
			{
		Dralevik.CORBA.Object result = get_typed_supplier();
				outp = resh.createReply();
				outp.write_Object(result);
				break;
			}
			if (method == "pull")
			{
				try {
		Dralevik.CORBA.Any result = pull();
				outp = resh.createReply();
				outp.write_any(result);
		} catch (Dralevik.CosEventComm.Disconnected excep) {
		// A Disconnected exception from pull turns into an exception reply, encoded by
		// DisconnectedHelper, in place of the normal reply.
		outp = resh.createExceptionReply();
				DisconnectedHelper.write(outp, excep);

		}
				break;
			}
			if (method == "try_pull")
			{ bool a_has_event;try {
		// The reply holds the returned Any first and then the out flag.
		Dralevik.CORBA.Any result = try_pull(out a_has_event);
				outp = resh.createReply();
				outp.write_any(result);
				outp.write_boolean(a_has_event);
		} catch (Dralevik.CosEventComm.Disconnected excep) {
		outp = resh.createExceptionReply();
				DisconnectedHelper.write(outp, excep);

		}
				break;
			}
			if (method == "disconnect_pull_supplier")
			{
				disconnect_pull_supplier();
				outp = resh.createReply();
				break;
			}

			// Only names that match no branch reach this throw, because each matched branch breaks
			// out of the loop first.
			throw new Dralevik.CORBA.BAD_OPERATION();
		}

		return outp;
	}
}
}
