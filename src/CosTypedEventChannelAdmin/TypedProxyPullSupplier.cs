namespace Dralevik.CosTypedEventChannelAdmin {

/** IDL signature interface TypedProxyPullSupplier */
public interface TypedProxyPullSupplier : TypedProxyPullSupplierOperations, Dralevik.CosEventChannelAdmin.ProxyPullSupplier, Dralevik.CosTypedEventComm.TypedPullSupplier
{
} // End of interface TypedProxyPullSupplier

}
