namespace Dralevik.CosTypedEventChannelAdmin {

/** IDL signature interface TypedProxyPushConsumerOperations */
public interface TypedProxyPushConsumerOperations : Dralevik.CosEventChannelAdmin.ProxyPushConsumerOperations, Dralevik.CosTypedEventComm.TypedPushConsumerOperations
{
} // End of interface TypedProxyPushConsumerOperations

}
