namespace Dralevik.CosTypedEventChannelAdmin {

/** IDL signature interface TypedProxyPushConsumer */
public interface TypedProxyPushConsumer : TypedProxyPushConsumerOperations, Dralevik.CosEventChannelAdmin.ProxyPushConsumer, Dralevik.CosTypedEventComm.TypedPushConsumer
{
} // End of interface TypedProxyPushConsumer

}
