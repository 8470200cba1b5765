/*
 * Declares a consumer that receives pushed Any events and can disconnect.
 */
using Dralevik.CORBA;

namespace Dralevik.CosEventComm {

/** PushConsumer interface.
 */
public interface PushConsumerOperations {
	void	push(Any a_data);
	void	disconnect_push_consumer();
}

}
