/*
 * Client stub that sends ProxyPullSupplier calls to a remote object through the ObjectImpl base.
 * Each method builds a request that expects a reply, marshals any arguments, invokes it, decodes
 * the reply and releases it in a finally block. A RemarshalException restarts the loop with a new
 * request, and an ApplicationException is turned into AlreadyConnected or Disconnected by its id,
 * or into MARSHAL for other ids.
 */
namespace Dralevik.CosEventChannelAdmin
{

using System;

public class _ProxyPullSupplierStub : Dralevik.CORBA.portable.ObjectImpl, ProxyPullSupplier
{
	public override String[] _ids()
	{
		return ids;
	}

	/// <summary>
	/// This interface's id followed by the CosEventComm PullSupplier id, returned by _ids.
	/// </summary>
	private String[] ids = new String[]{"IDL:omg.org/CosEventChannelAdmin/ProxyPullSupplier:1.0","IDL:omg.org/CosEventComm/PullSupplier:1.0"};

	public void connect_pull_consumer(Dralevik.CosEventComm.PullConsumer a_pull_consumer)
	{
		Dralevik.CORBA.portable.InputStream inputStream = null;
		try {
			while (true)
			{
				try 
				{
					Dralevik.CORBA.portable.OutputStream outputStream = _request("connect_pull_consumer", true);
					Dralevik.CosEventComm.PullConsumerHelper.write(outputStream, a_pull_consumer);
					inputStream = _invoke(outputStream);
					return;
				}
				catch(Dralevik.CORBA.portable.RemarshalException) 
				{
					continue;
				}
				catch(Dralevik.CORBA.portable.ApplicationException ex) 
				{
					// Only AlreadyConnected is declared here; a TypeError id from the server would
					// fall through to MARSHAL.
					String _id = ex.getId();
					if (_id.Equals("IDL:omg.org/CosEventChannelAdmin/AlreadyConnected:1.0"))
					throw Dralevik.CosEventChannelAdmin.AlreadyConnectedHelper.read(ex.getInputStream());
					throw new Dralevik.CORBA.MARSHAL(_id);
				}
			}
			

		} finally {
			// Runs after the return as well, with inputStream null if _invoke failed before a
			// reply arrived.
			_releaseReply(inputStream);
		}
	} // connect_pull_consumer

	public Dralevik.CORBA.Any pull()
	{
		Dralevik.CORBA.portable.InputStream inputStream = null;
		try {
			while (true)
			{
				try 
				{
					Dralevik.CORBA.portable.OutputStream outputStream = _request("pull", true);
					inputStream = _invoke(outputStream);
					// The Any is decoded before the finally block releases the reply stream, which
					// is why the read sits inside the return.
					return inputStream.read_any();
				}
				catch(Dralevik.CORBA.portable.RemarshalException) 
				{
					continue;
				}
				catch(Dralevik.CORBA.portable.ApplicationException e) 
				{
					// A Disconnected reply is rebuilt by DisconnectedHelper from the reply stream
					// and thrown; other ids become MARSHAL.
					String _id = e.getId();
					if (_id.Equals("IDL:omg.org/CosEventComm/Disconnected:1.0"))
					throw Dralevik.CosEventComm.DisconnectedHelper.read(e.getInputStream());
					throw new Dralevik.CORBA.MARSHAL(_id);
				}
			}
			

		} finally {
			_releaseReply(inputStream);
		}
	} // pull

	public Dralevik.CORBA.Any try_pull(out bool a_has_event)
	{
		Dralevik.CORBA.portable.InputStream inputStream = null;
		try {
			while (true)
			{
				try 
				{
					Dralevik.CORBA.portable.OutputStream outputStream = _request("try_pull", true);
					inputStream = _invoke(outputStream);
					// The reply holds the returned Any first and then the has-event flag, so these
					// reads must stay in this order.
					Dralevik.CORBA.Any _result = inputStream.read_any();
					// The out parameter is set only on success; every other path leaves by
					// throwing, so the compiler's definite-assignment rule still holds.
					a_has_event = inputStream.read_boolean();
					return _result;
				}
				catch(Dralevik.CORBA.portable.RemarshalException) 
				{
					continue;
				}
				catch(Dralevik.CORBA.portable.ApplicationException e) 
				{
					String _id = e.getId();
					if (_id.Equals("IDL:omg.org/CosEventComm/Disconnected:1.0"))
					throw Dralevik.CosEventComm.DisconnectedHelper.read(e.getInputStream());
					throw new Dralevik.CORBA.MARSHAL(_id);
				}
			}
			

		} finally {
			_releaseReply(inputStream);
		}
	} // try_pull

	public void disconnect_pull_supplier()
	{
		Dralevik.CORBA.portable.InputStream inputStream = null;
		try {
			while (true)
			{
				try 
				{
					Dralevik.CORBA.portable.OutputStream outputStream = _request("disconnect_pull_supplier", true);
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
					// No user exception is declared for this call, so any ApplicationException
					// becomes MARSHAL carrying the id.
					throw new Dralevik.CORBA.MARSHAL(_id);
				}
			}
			

		} finally {
			_releaseReply(inputStream);
		}
	} // disconnect_pull_supplier

}
}
