namespace Dralevik.CosNaming {

/** IDL signature interface NamingContextExt */
public interface NamingContextExt : NamingContextExtOperations, NamingContext
{
} // End of interface NamingContextExt

}
