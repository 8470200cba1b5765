namespace Dralevik.CosEventChannelAdmin {

/** IDL signature interface ProxyPushConsumer */
public interface ProxyPushConsumer : ProxyPushConsumerOperations, Dralevik.CosEventComm.PushConsumer
{
} // End of interface ProxyPushConsumer

}
