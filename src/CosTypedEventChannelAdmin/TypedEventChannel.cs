namespace Dralevik.CosTypedEventChannelAdmin {

/** IDL signature interface TypedEventChannel */
public interface TypedEventChannel : TypedEventChannelOperations, Dralevik.CORBA.Object, Dralevik.CORBA.portable.IDLEntity
{
} // End of interface TypedEventChannel

}
