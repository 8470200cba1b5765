/*
 * Extends the plain supplier admin with two proxy lookups, each taking an interface name string:
 * one returns a typed push consumer proxy, the other a plain pull consumer proxy.
 */
using Dralevik.CosEventComm;

namespace Dralevik.CosTypedEventChannelAdmin {
	public interface TypedSupplierAdminOperations : Dralevik.CosEventChannelAdmin.SupplierAdminOperations {
		TypedProxyPushConsumer		obtain_typed_push_consumer(string a_supported_interface);
		Dralevik.CosEventChannelAdmin.ProxyPullConsumer	obtain_typed_pull_consumer(string a_uses_interface);
	}
};
