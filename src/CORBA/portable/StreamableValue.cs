namespace Dralevik.CORBA.portable {

/** IDL signature interface StreamableValue */
public interface StreamableValue : Streamable, ValueBase
{
} // End of interface StreamableValue

}
