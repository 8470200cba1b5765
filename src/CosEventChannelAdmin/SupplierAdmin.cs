namespace Dralevik.CosEventChannelAdmin {

/** IDL signature interface SupplierAdmin */
public interface SupplierAdmin : SupplierAdminOperations, Dralevik.CORBA.Object, Dralevik.CORBA.portable.IDLEntity
{
} // End of interface SupplierAdmin

}
