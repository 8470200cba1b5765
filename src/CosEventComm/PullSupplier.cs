namespace Dralevik.CosEventComm {

/** IDL signature interface PullSupplier */
public interface PullSupplier : PullSupplierOperations, Dralevik.CORBA.Object, Dralevik.CORBA.portable.IDLEntity
{
} // End of interface PullSupplier

}
