namespace Dralevik.CosEventComm {

/** IDL signature interface PullConsumer */
public interface PullConsumer : PullConsumerOperations, Dralevik.CORBA.Object, Dralevik.CORBA.portable.IDLEntity
{
} // End of interface PullConsumer

}
