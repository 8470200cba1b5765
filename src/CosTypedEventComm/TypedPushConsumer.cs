namespace Dralevik.CosTypedEventComm {

/** IDL signature interface TypedPushConsumer */
public interface TypedPushConsumer : TypedPushConsumerOperations, Dralevik.CosEventComm.PushConsumer
{
} // End of interface TypedPushConsumer

}
