using Dralevik.CosEventComm;

namespace Dralevik.CosEventChannelAdmin {

/** Proxy PullConsumer interface. 
 */
public interface ProxyPullConsumerOperations : PullConsumerOperations
{
	/// <summary>
	/// Adds connecting a pull supplier to the inherited disconnect operation.
	/// </summary>
	void	connect_pull_supplier(PullSupplier a_pull_supplier);
} // End of interface 

}
