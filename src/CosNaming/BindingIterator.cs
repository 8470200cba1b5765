namespace Dralevik.CosNaming {

/** IDL signature interface BindingIterator */
public interface BindingIterator : BindingIteratorOperations, Dralevik.CORBA.Object, Dralevik.CORBA.portable.IDLEntity
{
} // End of interface BindingIterator

}
