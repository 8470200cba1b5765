namespace Dralevik.CORBA.portable {

/** IDL signature interface MappedValue */
public interface MappedValue : ValueBase, MappedData
{
} // End of interface MappedValue

}
