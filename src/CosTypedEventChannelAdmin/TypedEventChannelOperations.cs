/*
 * Declares channel operations that hand out typed consumer and supplier admins, plus destroy.
 */
namespace Dralevik.CosTypedEventChannelAdmin {
	public interface TypedEventChannelOperations {
		TypedConsumerAdmin for_consumers();
		TypedSupplierAdmin for_suppliers();
		void destroy();
	}
}
