namespace Dralevik.CosEventChannelAdmin {

/** IDL signature interface ProxyPullConsumer */
public interface ProxyPullConsumer : ProxyPullConsumerOperations, Dralevik.CosEventComm.PullConsumer
{
} // End of interface ProxyPullConsumer

}
