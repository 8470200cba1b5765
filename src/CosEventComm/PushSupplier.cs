namespace Dralevik.CosEventComm {

/** IDL signature interface PushSupplier */
public interface PushSupplier : PushSupplierOperations, Dralevik.CORBA.Object, Dralevik.CORBA.portable.IDLEntity
{
} // End of interface PushSupplier

}
