namespace Dralevik.CosTypedEventChannelAdmin {

/** IDL signature interface TypedSupplierAdmin */
public interface TypedSupplierAdmin : TypedSupplierAdminOperations, Dralevik.CosEventChannelAdmin.SupplierAdmin
{
} // End of interface TypedSupplierAdmin

}
