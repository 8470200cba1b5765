namespace Dralevik.CosNaming {

/** IDL signature interface NamingContext */
public interface NamingContext : NamingContextOperations, Dralevik.CORBA.Object, Dralevik.CORBA.portable.IDLEntity
{
} // End of interface NamingContext

}
