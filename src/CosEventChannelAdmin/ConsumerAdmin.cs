namespace Dralevik.CosEventChannelAdmin {

/** IDL signature interface ConsumerAdmin */
public interface ConsumerAdmin : ConsumerAdminOperations, Dralevik.CORBA.Object, Dralevik.CORBA.portable.IDLEntity
{
} // End of interface ConsumerAdmin

}
