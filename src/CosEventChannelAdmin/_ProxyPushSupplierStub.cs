/*
 * Client stub that sends ProxyPushSupplier calls to a remote object through the ObjectImpl base.
 * Each method builds a request that expects a reply, marshals any arguments, invokes it and
 * releases the reply in a finally block. A RemarshalException restarts the loop with a new
 * request, and an ApplicationException is mapped by id to AlreadyConnected or TypeError, or to
 * MARSHAL for other ids.
 */
namespace Dralevik.CosEventChannelAdmin
{

using System;

public class _ProxyPushSupplierStub : Dralevik.CORBA.portable.ObjectImpl, ProxyPushSupplier
{
	public override String[] _ids()
	{
		return ids;
	}

	/// <summary>
	/// This interface's id followed by the CosEventComm PushSupplier id, returned by _ids.
	/// </summary>
	private String[] ids = new String[]{"IDL:omg.org/CosEventChannelAdmin/ProxyPushSupplier:1.0","IDL:omg.org/CosEventComm/PushSupplier:1.0"};

	public void connect_push_consumer(Dralevik.CosEventComm.PushConsumer a_push_consumer)
	{
		Dralevik.CORBA.portable.InputStream inputStream = null;
		try {
			while (true)
			{
				try 
				{
					Dralevik.CORBA.portable.OutputStream outputStream = _request("connect_push_consumer", true);
					Dralevik.CosEventComm.PushConsumerHelper.write(outputStream, a_push_consumer);
					inputStream = _invoke(outputStream);
					return;
				}
				catch(Dralevik.CORBA.portable.RemarshalException) 
				{
					continue;
				}
				catch(Dralevik.CORBA.portable.ApplicationException ex) 
				{
					String _id = ex.getId();
					// Each helper consumes the id string at the head of the reply stream and
					// returns an exception to throw; ids other than these two become MARSHAL.
					if (_id.Equals("IDL:omg.org/CosEventChannelAdmin/AlreadyConnected:1.0"))
					throw Dralevik.CosEventChannelAdmin.AlreadyConnectedHelper.read(ex.getInputStream());
					if (_id.Equals("IDL:omg.org/CosEventChannelAdmin/TypeError:1.0"))
					throw Dralevik.CosEventChannelAdmin.TypeErrorHelper.read(ex.getInputStream());
					throw new Dralevik.CORBA.MARSHAL(_id);
				}
			}
			

		} finally {
			_releaseReply(inputStream);
		}
	} // connect_push_consumer

	public void disconnect_push_supplier()
	{
		Dralevik.CORBA.portable.InputStream inputStream = null;
		try {
			while (true)
			{
				try 
				{
					Dralevik.CORBA.portable.OutputStream outputStream = _request("disconnect_push_supplier", true);
					inputStream = _invoke(outputStream);
					return;
				}
				catch(Dralevik.CORBA.portable.RemarshalException) 
				{
					continue;
				}
				catch(Dralevik.CORBA.portable.ApplicationException e) 
				{
					String _id = e.getId();
					throw new Dralevik.CORBA.MARSHAL(_id);
				}
			}
			

		} finally {
			// inputStream is null here when _invoke threw before any reply was received.
			_releaseReply(inputStream);
		}
	} // disconnect_push_supplier

}
}
