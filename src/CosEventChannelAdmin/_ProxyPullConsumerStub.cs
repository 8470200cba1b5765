/*
 * Client stub that sends ProxyPullConsumer calls to a remote object through the ObjectImpl base.
 * Each method builds a request that expects a reply, marshals its arguments, invokes it and
 * releases the reply in a finally block. A RemarshalException restarts the loop with a fresh
 * request, and an ApplicationException becomes the declared user exception named by its id, or
 * MARSHAL for any other id.
 */
namespace Dralevik.CosEventChannelAdmin
{

using System;

public class _ProxyPullConsumerStub : Dralevik.CORBA.portable.ObjectImpl, ProxyPullConsumer
{
	public override String[] _ids()
	{
		return ids;
	}

	/// <summary>
	/// This interface's id followed by the CosEventComm PullConsumer id, returned by _ids for type
	/// checks on the stub.
	/// </summary>
	private String[] ids = new String[]{"IDL:omg.org/CosEventChannelAdmin/ProxyPullConsumer:1.0","IDL:omg.org/CosEventComm/PullConsumer:1.0"};

	public void connect_pull_supplier(Dralevik.CosEventComm.PullSupplier a_pull_supplier)
	{
		Dralevik.CORBA.portable.InputStream inputStream = null;
		try {
			while (true)
			{
				try 
				{
					Dralevik.CORBA.portable.OutputStream outputStream = _request("connect_pull_supplier", true);
					Dralevik.CosEventComm.PullSupplierHelper.write(outputStream, a_pull_supplier);
					inputStream = _invoke(outputStream);
					return;
				}
				catch(Dralevik.CORBA.portable.RemarshalException) 
				{
					continue;
				}
				catch(Dralevik.CORBA.portable.ApplicationException ex) 
				{
					// The helper reads the reply stream, which starts with the id string, and the
					// resulting exception is thrown here; any unlisted id becomes MARSHAL.
					String _id = ex.getId();
					if (_id.Equals("IDL:omg.org/CosEventChannelAdmin/AlreadyConnected:1.0"))
					throw Dralevik.CosEventChannelAdmin.AlreadyConnectedHelper.read(ex.getInputStream());
					if (_id.Equals("IDL:omg.org/CosEventChannelAdmin/TypeError:1.0"))
					throw Dralevik.CosEventChannelAdmin.TypeErrorHelper.read(ex.getInputStream());
					throw new Dralevik.CORBA.MARSHAL(_id);
				}
			}
			

		} finally {
			// inputStream is still null when _invoke threw, so null is passed to _releaseReply in
			// that case.
			_releaseReply(inputStream);
		}
	} // connect_pull_supplier

	public void disconnect_pull_consumer()
	{
		Dralevik.CORBA.portable.InputStream inputStream = null;
		try {
			while (true)
			{
				try 
				{
					Dralevik.CORBA.portable.OutputStream outputStream = _request("disconnect_pull_consumer", true);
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
			_releaseReply(inputStream);
		}
	} // disconnect_pull_consumer

}
}
