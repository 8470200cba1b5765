using Dralevik.CosEventComm;

namespace Dralevik.CosEventChannelAdmin {

/** Proxy PushConsumer interface.
 */
public interface ProxyPushConsumerOperations : PushConsumerOperations
{
	/// <summary>
	/// Adds connecting a push supplier to the inherited push operations.
	/// </summary>
	void connect_push_supplier(PushSupplier a_push_supplier);
} // End of interface ProxyPushConsumer

}
