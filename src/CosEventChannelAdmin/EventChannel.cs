namespace Dralevik.CosEventChannelAdmin {

/** IDL signature interface EventChannel */
public interface EventChannel : EventChannelOperations, Dralevik.CORBA.Object, Dralevik.CORBA.portable.IDLEntity
{
} // End of interface EventChannel

}
