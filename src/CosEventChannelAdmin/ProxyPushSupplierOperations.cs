using Dralevik.CosEventComm;

namespace Dralevik.CosEventChannelAdmin {

/** Proxy PushSupplier interface.
 */
public interface ProxyPushSupplierOperations : PushSupplierOperations
{
	/// <summary>
	/// Adds connecting a push consumer to the inherited disconnect operation.
	/// </summary>
	void connect_push_consumer(PushConsumer a_push_consumer);

} // End of interface ProxyPushSupplier

}
