namespace Dralevik.CosEventComm {

/** PushSupplier interface.
 */
public interface PushSupplierOperations
{
	/// <summary>
	/// Only member; disconnect is all a push supplier exposes here.
	/// </summary>
	void	disconnect_push_supplier();
} // End of interface PushSupplier

}
