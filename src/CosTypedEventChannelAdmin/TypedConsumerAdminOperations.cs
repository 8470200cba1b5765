/*
 * Extends consumer admin with suppliers chosen by interface name: pull gives a typed proxy, and
 * push gives a plain push proxy.
 */
using Dralevik.CORBA;

namespace Dralevik.CosTypedEventChannelAdmin {


/** TypedConsumerAdmin interface
 */
public interface TypedConsumerAdminOperations : Dralevik.CosEventChannelAdmin.ConsumerAdminOperations
{
	TypedProxyPullSupplier		obtain_typed_pull_supplier(string a_supported_interface);

	Dralevik.CosEventChannelAdmin.ProxyPushSupplier	obtain_typed_push_supplier(
						string		a_uses_interface);
} 
} // End of namespace
