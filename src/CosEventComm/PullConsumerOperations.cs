namespace Dralevik.CosEventComm {

/** PullConsumer interface  
 */
public interface PullConsumerOperations
{
	/// <summary>
	/// Only member; a pull consumer offers nothing but disconnect here.
	/// </summary>
	void	disconnect_pull_consumer();
} // End of interface 

}
