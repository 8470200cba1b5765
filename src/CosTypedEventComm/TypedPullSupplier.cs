namespace Dralevik.CosTypedEventComm {

/** IDL signature interface TypedPullSupplier */
public interface TypedPullSupplier : TypedPullSupplierOperations, Dralevik.CosEventComm.PullSupplier
{
} // End of interface TypedPullSupplier

}
