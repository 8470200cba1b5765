namespace Dralevik.CosEventComm {

/** IDL signature interface PushConsumer */
public interface PushConsumer : PushConsumerOperations, Dralevik.CORBA.Object, Dralevik.CORBA.portable.IDLEntity
{
} // End of interface PushConsumer

}
