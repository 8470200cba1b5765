namespace Dralevik.CosEventChannelAdmin {

/** IDL signature interface ProxyPullSupplier */
public interface ProxyPullSupplier : ProxyPullSupplierOperations, Dralevik.CosEventComm.PullSupplier
{
} // End of interface ProxyPullSupplier

}
