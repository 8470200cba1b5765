namespace Dralevik.CORBA {

/** IDL signature interface Current */
public interface Current : Object
{
} // End of interface Current

}
