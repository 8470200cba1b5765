namespace Dralevik.CosTypedEventChannelAdmin {

/** IDL signature interface TypedConsumerAdmin */
public interface TypedConsumerAdmin : TypedConsumerAdminOperations, Dralevik.CosEventChannelAdmin.ConsumerAdmin
{
} // End of interface TypedConsumerAdmin

}
