using Dralevik.CosEventComm;


namespace Dralevik.CosEventChannelAdmin {

/** Proxy PullSupplier interface. 
 */
public interface ProxyPullSupplierOperations : PullSupplierOperations
{
	/// <summary>
	/// Adds connecting a pull consumer to the inherited pull operations.
	/// </summary>
	void		connect_pull_consumer(PullConsumer a_pull_consumer);
} // End of interface 

}
