namespace Dralevik.CORBA.portable {

/** IDL signature interface CustomValue */
public interface CustomValue : ValueBase, CustomMarshal
{
} // End of interface CustomValue

}
