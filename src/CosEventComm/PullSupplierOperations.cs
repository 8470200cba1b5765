using Dralevik.CORBA;


namespace Dralevik.CosEventComm {

/** PullSupplier interface  
 */
public interface PullSupplierOperations
{
	Any	pull();
	/// <summary>
	/// Unlike pull, try_pull reports through a_has_event whether the result holds an event.
	/// </summary>
	Any	try_pull(out bool a_has_event);
	void	disconnect_pull_supplier();
} // End of interface 

}
