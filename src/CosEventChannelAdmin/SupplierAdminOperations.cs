namespace Dralevik.CosEventChannelAdmin {

/** SupplierAdmin interface.
 */
public interface SupplierAdminOperations
{
	/// <summary>
	/// Gives suppliers a proxy consumer in either push or pull style.
	/// </summary>
	ProxyPushConsumer	obtain_push_consumer();
	ProxyPullConsumer	obtain_pull_consumer();

} // End of interface SupplierAdmin

}
