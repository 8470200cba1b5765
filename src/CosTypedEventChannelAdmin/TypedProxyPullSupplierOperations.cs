namespace Dralevik.CosTypedEventChannelAdmin {

/** IDL signature interface TypedProxyPullSupplierOperations */
public interface TypedProxyPullSupplierOperations : Dralevik.CosEventChannelAdmin.ProxyPullSupplierOperations, Dralevik.CosTypedEventComm.TypedPullSupplierOperations
{
} // End of interface TypedProxyPullSupplierOperations

}
