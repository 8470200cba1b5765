namespace Dralevik.CosEventChannelAdmin {


/** EventChannel interface. 
 */
public interface EventChannelOperations
{
	/// <summary>
	/// Consumers and suppliers each reach the channel through their own admin object.
	/// </summary>
	ConsumerAdmin		for_consumers();
	SupplierAdmin		for_suppliers();
	void			destroy();

} // End of interface 

}
