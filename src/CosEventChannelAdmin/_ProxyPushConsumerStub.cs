/*
 * Client stub that sends ProxyPushConsumer calls to a remote object through the ObjectImpl base.
 * Each method builds a request that expects a reply, marshals any arguments, invokes it and
 * releases the reply in a finally block. A RemarshalException restarts the loop with a new
 * request, and an ApplicationException is rebuilt as AlreadyConnected or Disconnected by its id,
 * or thrown as MARSHAL otherwise.
 */
namespace Dralevik.CosEventChannelAdmin
{

using System;

public class _ProxyPushConsumerStub : Dralevik.CORBA.portable.ObjectImpl, ProxyPushConsumer
{
	public override String[] _ids()
	{
		return ids;
	}

	/// <summary>
	/// This interface's id followed by the CosEventComm PushConsumer id, returned by _ids.
	/// </summary>
	private String[] ids = new String[]{"IDL:omg.org/CosEventChannelAdmin/ProxyPushConsumer:1.0","IDL:omg.org/CosEventComm/PushConsumer:1.0"};

	public void connect_push_supplier(Dralevik.CosEventComm.PushSupplier a_push_supplier)
	{
		Dralevik.CORBA.portable.InputStream inputStream = null;
		try {
			while (true)
			{
				try 
				{
					Dralevik.CORBA.portable.OutputStream outputStream = _request("connect_push_supplier", true);
					Dralevik.CosEventComm.PushSupplierHelper.write(outputStream, a_push_supplier);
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
					// Only AlreadyConnected is mapped for this call; every other id surfaces as
					// MARSHAL.
					if (_id.Equals("IDL:omg.org/CosEventChannelAdmin/AlreadyConnected:1.0"))
					throw Dralevik.CosEventChannelAdmin.AlreadyConnectedHelper.read(ex.getInputStream());
					throw new Dralevik.CORBA.MARSHAL(_id);
				}
			}
			

		} finally {
			_releaseReply(inputStream);
		}
	} // connect_push_supplier

	public void push(Dralevik.CORBA.Any a_data)
	{
		Dralevik.CORBA.portable.InputStream inputStream = null;
		try {
			while (true)
			{
				try 
				{
					Dralevik.CORBA.portable.OutputStream outputStream = _request("push", true);
					// The event travels as a self-describing Any, so its TypeCode goes along with
					// the value.
					outputStream.write_any(a_data);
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
					// A Disconnected reply is rebuilt from the reply stream and thrown; any other
					// id becomes MARSHAL.
					if (_id.Equals("IDL:omg.org/CosEventComm/Disconnected:1.0"))
					throw Dralevik.CosEventComm.DisconnectedHelper.read(e.getInputStream());
					throw new Dralevik.CORBA.MARSHAL(_id);
				}
			}
			

		} finally {
			_releaseReply(inputStream);
		}
	} // push

	public void disconnect_push_consumer()
	{
		Dralevik.CORBA.portable.InputStream inputStream = null;
		try {
			while (true)
			{
				try 
				{
					Dralevik.CORBA.portable.OutputStream outputStream = _request("disconnect_push_consumer", true);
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
					// This call declares no user exception, so any ApplicationException ends as
					// MARSHAL with its id.
					throw new Dralevik.CORBA.MARSHAL(_id);
				}
			}
			

		} finally {
			_releaseReply(inputStream);
		}
	} // disconnect_push_consumer

}
}
