namespace Dralevik.CosEventChannelAdmin {

/** IDL signature interface ProxyPushSupplier */
public interface ProxyPushSupplier : ProxyPushSupplierOperations, Dralevik.CosEventComm.PushSupplier
{
} // End of interface ProxyPushSupplier

}
