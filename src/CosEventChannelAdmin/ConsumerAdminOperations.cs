/*
 * Declares how consumers obtain a push or a pull supplier proxy.
 */
using Dralevik.CORBA;

namespace Dralevik.CosEventChannelAdmin {


public interface ConsumerAdminOperations 
{
	ProxyPushSupplier	obtain_push_supplier();
	ProxyPullSupplier	obtain_pull_supplier();
}
}
